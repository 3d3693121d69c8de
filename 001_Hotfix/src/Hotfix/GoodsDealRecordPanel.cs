/*
 * Browser for the player's goods trade records held by KnapsackSystem. A LoopListView2 on the left
 * lists the records, and the "right" area shows the selected record: buy or sell, tax, amount,
 * profit or loss, and a grid of the traded goods drawn through GoodElem2Manager. selectid is the
 * state these parts share: list items read it to draw their check mark, OnselectRecord sets it and
 * fills the detail area, and the delete button removes that id. Each refresh selects the last
 * record and scrolls to it. Clearing or deleting first asks the Gate server, then updates the
 * local KnapsackSystem and refreshes.
 */
using System;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GoodsDealRecordPanel : Frame, IReferenceCollector
    {
        public NewButton btn_close;
        public SuperScrollView.LoopListView2 RecordScrollView;
        public Transform GoodsContent;
        public Text txt_deal;
        public Text txt_tax;
        public Text txt_gold;
        public NewButton btn_clear;
        public NewButton btn_del;

        public GameObject right;
        public Text txt_profit;
        public GridLayoutGroup gridLayoutGroup;
        public ContentSizeFitter contentSizeFitter;
        public RectTransform goodsScrollView;
        /// <summary>
        /// Source of every record shown. It is looked up once in Init, so the list callbacks depend
        /// on Init having run.
        /// </summary>
        private KnapsackSystem KnapsackSystem;
        private int check;
        /// <summary>
        /// Id of the selected record. 0 means nothing is selected, and then the detail area is
        /// hidden.
        /// </summary>
        private long selectid;
        /// <summary>
        /// Draws the goods of the selected record under GoodsContent. Close returns all its
        /// elements, and Destroy disposes it.
        /// </summary>
        private GoodElem2Manager elem2manager;
        /// <summary>
        /// Height of goodsScrollView as laid out when Init runs. It is the upper limit used when
        /// the goods area is resized to fit its content.
        /// </summary>
        private float maxHeight;
        public ReferenceCollector Rc { get; set; }

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            this.btn_close = Rc.Get<GameObject>("btn_close").GetComponent<NewButton>();
            this.RecordScrollView = Rc.Get<GameObject>("RecordScrollView").GetComponent<SuperScrollView.LoopListView2>();
            this.GoodsContent = Rc.Get<GameObject>("GoodsContent").transform;
            this.txt_deal = Rc.Get<GameObject>("txt_deal").GetComponent<Text>();
            this.txt_tax = Rc.Get<GameObject>("txt_tax").GetComponent<Text>();
            this.txt_gold = Rc.Get<GameObject>("txt_gold").GetComponent<Text>();
            this.btn_clear = Rc.Get<GameObject>("btn_clear").GetComponent<NewButton>();
            this.btn_del = Rc.Get<GameObject>("btn_del").GetComponent<NewButton>();

            this.right = Rc.Get<GameObject>("right");
            this.txt_profit = Rc.Get<GameObject>("txt_profit").GetComponent<Text>();
            this.gridLayoutGroup = Rc.Get<GameObject>("gridLayoutGroup").GetComponent<GridLayoutGroup>();
            this.contentSizeFitter = Rc.Get<GameObject>("contentSizeFitter").GetComponent<ContentSizeFitter>();
            this.goodsScrollView = Rc.Get<GameObject>("goodsScrollView").transform as RectTransform;

            
        }

        public void ClearData()
        {
            if(this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.RecordScrollView = null;
            this.GoodsContent = null;
            this.txt_deal = null;
            this.txt_tax = null;
            this.txt_gold = null;
            if(this.btn_clear != null)
            {
                this.btn_clear.onClick.RemoveAllListeners();
            }
            this.btn_clear = null;
            if(this.btn_del != null)
            {
                this.btn_del.onClick.RemoveAllListeners();
            }
            this.btn_del = null;
            this.right = null;
            this.txt_profit = null;
            this.gridLayoutGroup = null;
            this.contentSizeFitter = null;
            this.goodsScrollView = null;
        }

        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.Close);
            this.btn_clear.onClick.AddListener(this.OnclickClear);
            this.btn_del.onClick.AddListener(this.OnclickDel);
            this.KnapsackSystem = SystemManager.Get<KnapsackSystem>();
            RecordScrollView.InitListView(0, this.OnGetItemByIndex, null);
            elem2manager = new GoodElem2Manager(this.GoodsContent);
            maxHeight = goodsScrollView.rect.height;
        }

        /// <summary>
        /// Returns every goods element when the panel closes, so a closed panel holds no goods
        /// views and the next selection starts from an empty grid.
        /// </summary>
        public override void Close()
        {
            base.Close();
            this.elem2manager.BackAll();
        }

        /// <summary>
        /// The State check makes a second Destroy return at once. elem2manager is nulled after
        /// Dispose so it is never disposed twice.
        /// </summary>
        public override void Destroy()
        {
            if (State == FrameState.Destroy)
                return;

            base.Destroy();
            if (elem2manager != null)
            {
                this.elem2manager.Dispose();
                this.elem2manager = null;
            }

        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            this.Refresh(true);
        }

        /// <summary>
        /// Resizes the list to the current record count and selects the record at the last index.
        /// If no records exist, 0 is selected, which hides the details. For example, with 4 records
        /// the record at index 3 is selected and the list moves to index 3.
        /// </summary>
        public void Refresh(bool isReset=false)
        {
            int num = this.KnapsackSystem.GetDealRecordCount();
            this.RecordScrollView.SetListItemCount(num, isReset);
            this.OnselectRecord(num > 0 ? this.KnapsackSystem.GetDealRecordByIndex(num - 1).Id : 0);
            RecordScrollView.MovePanelToItemIndex(num - 1, 0);
        }

        /// <summary>
        /// Records are read from KnapsackSystem by index, not copied into the panel. An index past
        /// GetDealRecordCount, or a missing record, yields null. A reused item keeps its
        /// GoodsRecordElem, so Init and the onselect hookup run only once per item object. The
        /// check mark follows whether the record id equals selectid.
        /// </summary>
        private SuperScrollView.LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int index)
        {
            if (index < 0 || index >= this.KnapsackSystem.GetDealRecordCount())
            {
                return null;
            }
            GoodsDealRecord record = this.KnapsackSystem.GetDealRecordByIndex(index);
            if (record == null)
            {
                return null;
            }
            SuperScrollView.LoopListViewItem2 item = listView.NewListViewItem(elemStr);
            GoodsRecordElem elem = null;
            if (item.UserObjectData == null)
            {
                elem = new GoodsRecordElem();
                item.UserObjectData = elem;
                elem.Init(item.gameObject);
                elem.onselect = OnselectRecord;
            }
            else
            {
                elem = item.UserObjectData as GoodsRecordElem;
            }

            elem.Refresh(record, this.selectid == record.Id);
            return item;
        }

        private string elemStr = "GoodsRecordElem";

        /// <summary>
        /// Redraws all shown items first so the check mark moves to the new id even when the
        /// details end up hidden. An id of 0 or less, or an id KnapsackSystem no longer has, hides
        /// the right area.
        /// </summary>
        private void OnselectRecord(long id)
        {
            this.selectid = id;
            RecordScrollView.RefreshAllShownItem();
            if (selectid > 0)
            {
                GoodsDealRecord record = this.KnapsackSystem.GetDealRecordById(id);
                if (record == null)
                {
                    this.right.SetActive(false);
                    return;
                }
                this.right.SetActive(true);
                txt_tax.text = Helper.GetStringByKey("nashui") + ": " + record.Tax;
                // Op 1 is handled as a buy, with a fixed profit of 0. Every other Op value is
                // handled as a sell. A negative Profit is shown under the loss key, negated and in
                // another colour, so a Profit of -50 displays 50.
                if (record.Op == 1)
                {
                    txt_deal.text = Helper.GetStringByKey("buy");
                    txt_gold.text = Helper.GetStringByKey("zhichu") + ": " + record.Val;
                    txt_profit.text = "<color=#D22E2E>" + Helper.GetStringByKey("yingli") + "：0</color>";
                }
                else
                {
                    txt_deal.text = Helper.GetStringByKey("sell");
                    txt_gold.text = Helper.GetStringByKey("shouru") + ": " + record.Val;
                    if (record.Profit >= 0)
                    {
                        txt_profit.text = string.Format("<color=#D22E2E>{0}：{1}</color>", Helper.GetStringByKey("yingli"), record.Profit);
                    }
                    else
                    {
                        txt_profit.text = string.Format("<color=#77CE4D>{0}：{1}</color>", Helper.GetStringByKey("kuisun"), -record.Profit);
                    }
                }
                // The goods grid is rebuilt from scratch for every selection, so goods from the
                // previous record never remain.
                elem2manager.ResetAll();
                foreach(Goods goods in record.Goodses)
                {
                    this.elem2manager.Add(goods);
                }
                RectTransform t = this.GoodsContent as RectTransform;
                // The layout is rebuilt at once so that t.rect.height already covers the goods
                // just added, not the previous record's grid.
                LayoutRebuilder.ForceRebuildLayoutImmediate(t);
                gridLayoutGroup.CalculateLayoutInputVertical();
                contentSizeFitter.SetLayoutVertical();
                // The scroll area is made 30 taller than its content, up to maxHeight. With
                // maxHeight 400, content of 200 gives 230, while content of 500 gives 530, which
                // is cut to 400.
                float height = t.rect.height + 30;
                if (height > maxHeight)
                    height = maxHeight;
                goodsScrollView.sizeDelta = new Vector2(goodsScrollView.sizeDelta.x, height);
            }
            else
            {
                this.right.SetActive(false);
            }
        }

        /// <summary>
        /// Sends Id 0. On success the panel drops every local record through RemoveDealAllRecord
        /// and refreshes, which leaves nothing selected.
        /// </summary>
        private async void OnclickClear()
        {
            C2G_RemoveGoodsDealRecordRequest req = new C2G_RemoveGoodsDealRecordRequest();
            req.Id = 0;
            G2C_RemoveGoodsDealRecordResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_RemoveGoodsDealRecordResponse;
            if(rsp!=null)
            {
                if(rsp.ErrorCode==0)
                {
                    KnapsackSystem knapsackSystem = SystemManager.Get<KnapsackSystem>();
                    knapsackSystem.RemoveDealAllRecord();
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// Does nothing while no record is selected. After the server accepts, the id that was sent
        /// is removed locally and the panel refreshes, which selects the new last record.
        /// </summary>
        private async void OnclickDel()
        {
            if (selectid <= 0)
                return;
            C2G_RemoveGoodsDealRecordRequest req = new C2G_RemoveGoodsDealRecordRequest();
            req.Id = selectid;
            G2C_RemoveGoodsDealRecordResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_RemoveGoodsDealRecordResponse;
            if (rsp != null)
            {
                if(rsp.ErrorCode==0)
                {
                    KnapsackSystem knapsackSystem = SystemManager.Get<KnapsackSystem>();
                    knapsackSystem.RemoveDealRecordById(req.Id);
                    this.Refresh();
                }
            }
        }
    }
}
