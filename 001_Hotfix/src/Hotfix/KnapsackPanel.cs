/*
 * Runs the backpack screen. Items are shown five to a row in a recycling list view, and a
 * left-hand category bar picks what fills it. Under the ItSpecial category, a second toggle bar
 * filters Data.Item entries into the shared items list. The ItGoods category reads
 * knapsackSystem.itemData.Goodses directly, and the remaining categories hide the list. Three
 * fields are shared between the refresh methods, the row renderer and the detail pane: items, the
 * row count total and selectItemId. InitData must run before Init, which wires listeners onto the
 * looked-up widgets. Show then resets both bars, and item-change events redraw the list without
 * resetting the scroll position.
 */
using Google.Protobuf.Collections;
using SuperScrollView;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Hotfix
{
    using Data;

    public class KnapsackPanel : Frame,IReferenceCollector
    {
        public NewButton btn_return;
        public LoopListView2 ItemScrollView;
        public Transform itemToggleGroup;
        public Transform toggleGroup;
        public GameObject wupin;
        public GameObject selectItem;
        public Text txt_itemdes;
        public GameObject gundong;
        public InputField Input_count;
        public Text txt_total;
        public Button btn_use;
        public GameObject itemCtl;
        public Text txt_itemName;
        public Image framebg;
        /// <summary>
        /// Cid of the selected item or goods. Zero means nothing is selected, and RefreshSelectItem
        /// then shows the empty state. Any positive value drives the detail pane and the row
        /// highlight.
        /// </summary>
        private int selectItemId=0;

        private KnapsackSystem knapsackSystem;

        #region rc
        public ReferenceCollector Rc { get; set; }
        /// <summary>
        /// Looks up every widget by its key in the collector. Init adds listeners to btn_return,
        /// Input_count and btn_use, so this lookup has to happen first.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_return = Rc.Get<GameObject>("btn_return").GetComponent<NewButton>();
            ItemScrollView = Rc.Get<GameObject>("ItemScrollView").GetComponent<LoopListView2>();
            itemToggleGroup = Rc.Get<GameObject>("itemToggleGroup").transform;
            toggleGroup = Rc.Get<GameObject>("toggleGroup").transform;
            wupin = Rc.Get<GameObject>("wupin");
            selectItem = Rc.Get<GameObject>("selectItem");
            txt_itemdes = Rc.Get<GameObject>("txt_itemdes").GetComponent<Text>();
            gundong = Rc.Get<GameObject>("gundong");
            Input_count = Rc.Get<GameObject>("Input_count").GetComponent<InputField>();
            txt_total = Rc.Get<GameObject>("txt_total").GetComponent<Text>();
            btn_use = Rc.Get<GameObject>("btn_use").GetComponent<Button>();
            itemCtl = Rc.Get<GameObject>("itemCtl");
            txt_itemName = Rc.Get<GameObject>("txt_itemName").GetComponent<Text>();
            framebg = Rc.Get<GameObject>("framebg").GetComponent<Image>();
        }
        /// <summary>
        /// Removes the listeners that Init attached before dropping each reference. The null checks
        /// let it run even if InitData never filled a field.
        /// </summary>
        public void ClearData()
        {
            if (btn_return != null)
            {
                btn_return.onClick.RemoveAllListeners();
            }
            btn_return = null;
            ItemScrollView = null;
            itemToggleGroup = null;
            toggleGroup = null;
            wupin = null;
            selectItem = null;
            txt_itemdes = null;
            gundong = null;
            if (Input_count != null)
            {
                Input_count.onValueChanged.RemoveAllListeners();
            }
            Input_count = null;
            txt_total = null;
            if(btn_use!=null)
            {
                btn_use.onClick.RemoveAllListeners();
            }
            btn_use = null;
            itemCtl = null;
            txt_itemName = null;
            framebg = null;
        }
        #endregion

        public override void Init()
        {
            base.Init();
            btn_return.onClick.AddListener(Close);
            // The list starts with 3 rows. Each category refresh replaces this with the real row
            // count through SetListItemCount.
            ItemScrollView.InitListView(3, OnGetItemByIndex);
            knapsackSystem = SystemManager.Get<KnapsackSystem>();
            // Each toggle manager gets a refresh callback and a select callback. The outer bar
            // drives RefreshToggle, and the inner bar drives RefreshItemToggle.
            toggleManager = new CommonToggleManager(toggleGroup, RefreshToggle, SelectToggle);
            itemToggleManager = new CommonToggleManager(itemToggleGroup, RefreshItemToggle, SelectItemToggle);
            itemGunGong = new GunDongElem();
            itemGunGong.Init(gundong);
            // Links the counter and the input field both ways. Counter changes write into
            // Input_count through GunDongRefresh, and typed values flow back through
            // InputRefreshCount.
            itemGunGong.change = GunDongRefresh;
            itemShow = new CommonItemElem();
            itemShow.Init(selectItem);
            Input_count.onValueChanged.AddListener(InputRefreshCount);
            btn_use.onClick.AddListener(OnclickUseItem);
            // When the player's items change, ItemRefreshEventHandle redraws the current view.
            AddRegister(EventIdType.PlayerItemChange, ItemRefreshEventHandle);
        }
        public override void ToTopRefresh(bool isFromShow)
        {
            base.ToTopRefresh(isFromShow);
            // Each time the panel returns to the top, it reopens the asset bar and passes this
            // panel as the third argument.
            UIManager.Instance.Show(FrameType.TopAssetPanel, null,this);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // Every opening starts on ItSpecial with the ItHero sub-tab. RefreshToggle(true) then
            // goes through RefreshWuPing into RefreshItemToggle(true), which selects the first
            // entry.
            toggleManager.toggleSelect = (int)ItemType.ItSpecial;
            itemToggleManager.toggleSelect = (int)ItemType.ItHero;
            selectItemId = 0;
            toggleManager.RefreshToggle(true);
        }
        bool IsSelectShop()
        {
            // The goods category is the one case that reads Goodses instead of the items list.
            return toggleManager.toggleSelect == (int)ItemType.ItGoods;
        }

        /// <summary>
        /// Passing false keeps the scroll position and keeps the selection while it still exists.
        /// For any category other than goods, this reruns the item sub-tab refresh.
        /// </summary>
        private void ItemRefreshEventHandle(EventPackage eventPackage)
        {
            if (IsSelectShop())
            {
                RefreshGoods(false);
                return;
            }
            itemToggleManager.RefreshToggle(false);
        }

        #region spanning
        /// <summary>
        /// Filtered list for the current item sub-tab. The Refresh*_Item methods rebuild it, and
        /// the row renderer reads it by index.
        /// </summary>
        private List<Data.Item> items = new List<Data.Item>();
        /// <summary>
        /// Number of entries per row. Row r covers data indices r*5 through r*5+4.
        /// </summary>
        int lineCount = 5;
        /// <summary>
        /// Row callback for the list view. It returns null outside 0..total-1. A pooled row keeps
        /// its CommonItemElemManager in UserObjectData, so the manager is created only once per row
        /// object.
        /// </summary>
        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= total)
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem("RowItem");
            CommonItemElemManager rowManager;
            if (item.UserObjectData == null)
            {
                rowManager = new CommonItemElemManager(item.transform,ClickItem);
                item.UserObjectData = rowManager;
            }
            else
            {
                rowManager = (item.UserObjectData as CommonItemElemManager);
            }
            // Pooled rows may still hold another row's elements, so they are cleared before new
            // ones are taken.
            rowManager.ResetAll();
            if(IsSelectShop())
            {
                Data.Goods goods=null;
                for (int i = 0; i < lineCount; i++)
                {
                    // For example, with 12 goods, row 2 maps to indices 10 through 14. It shows
                    // entries 10 and 11, then breaks at 12.
                    int dataIndex = index * lineCount + i;
                    if (dataIndex >= knapsackSystem.itemData.Goodses.Count)
                    {
                        break;
                    }
                    goods = knapsackSystem.itemData.Goodses[dataIndex];
                    var elem = rowManager.Take();
                    // The third argument highlights the entry whose Cid equals selectItemId. This
                    // is why ClickItem redraws every shown row.
                    elem.Refresh(goods.Cid,goods.Count,goods.Cid==selectItemId);
                    // Moves each element to the end in turn, so the child order follows the data
                    // order.
                    elem.obj.transform.SetAsLastSibling();
                }
                
            }
            else
            {
                Data.Item _item = null;
                for (int i = 0; i < lineCount; i++)
                {
                    int dataIndex = index * lineCount + i;
                    if (dataIndex >= items.Count)
                    {
                        break;
                    }
                    _item = items[dataIndex];
                    var elem = rowManager.Take();
                    elem.Refresh(_item.Cid,(int)_item.Count,_item.Cid==selectItemId);
                    elem.obj.transform.SetAsLastSibling();
                }
                
            }
            
            return item;
        }
        #endregion

        #region 左侧分类

        private CommonToggleManager toggleManager;
        /// <summary>
        /// The toggle element's index is used directly as the ItemType category value.
        /// </summary>
        public void SelectToggle(ItemElem elem)
        {
            toggleManager.toggleSelect = (int)elem.index;
            RefreshToggle(true);
        }
        /// <summary>
        /// Category values not listed here leave the view unchanged. Only the goods branch uses
        /// isResetPos.
        /// </summary>
        public void RefreshToggle(bool isResetPos=false)
        {
            if (toggleManager.toggleSelect == (int)ItemType.ItSpecial)
            {
                RefreshWuPing();
            }
            else if (toggleManager.toggleSelect == (int)ItemType.ItSoul)
            {
                RefreshLongHun();
            }
            else if (toggleManager.toggleSelect == (int)ItemType.ItGoods)
            {
                RefreshGoods(isResetPos);
            }
            else if (toggleManager.toggleSelect == (int)ItemType.ItPifu)
            {
                RefreshPiFu();
            }
        }
        #endregion

        /// <summary>
        /// Shows the list and the sub-toggle bar, then forces the ItHero sub-tab with a position
        /// reset.
        /// </summary>
        public void RefreshWuPing()
        {
            if (!ItemScrollView.gameObject.activeSelf)
            {
                ItemScrollView.gameObject.SetActive(true);
            }
            if (!itemToggleManager.parent.gameObject.activeSelf)
            {
                itemToggleManager.parent.gameObject.SetActive(true);
            }
            itemToggleManager.toggleSelect = (int)ItemType.ItHero;
            itemToggleManager.RefreshToggle(true);

        }

        /// <summary>
        /// Hides the list, the detail pane and the sub-toggle bar, and fills nothing.
        /// </summary>
        public void RefreshLongHun()
        {
            if (ItemScrollView.gameObject.activeSelf)
            {
                ItemScrollView.gameObject.SetActive(false);
            }
            if (wupin.activeSelf)
            {
                wupin.SetActive(false);
            }
            if (itemToggleManager.parent.gameObject.activeSelf)
            {
                itemToggleManager.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Row count shared by the goods and item paths. OnGetItemByIndex uses it as its bounds.
        /// </summary>
        int total =0;
        public void RefreshGoods(bool isResetPos=false)
        {
            if (!ItemScrollView.gameObject.activeSelf)
            {
                ItemScrollView.gameObject.SetActive(true);
            }
            if (wupin.activeSelf)
            {
                wupin.SetActive(false);
            }
            if (itemToggleManager.parent.gameObject.activeSelf)
            {
                itemToggleManager.parent.gameObject.SetActive(false);
            }
            // Rounds up. For example, 12 goods gives 12/5 = 2 with a remainder of 2, so there are
            // 3 rows. Exactly 10 goods stays at 2 rows.
            total = knapsackSystem.itemData.Goodses.Count / lineCount;
            if (knapsackSystem.itemData.Goodses.Count % lineCount > 0)
            {
                total++;
            }
            // A reset selects the first goods entry, or 0 when the list is empty. Otherwise the
            // current selection is kept only while FindGoods still returns it.
            if (isResetPos)
            {
                if (knapsackSystem.itemData.Goodses.Count>0)
                {
                    selectItemId = knapsackSystem.itemData.Goodses[0].Cid;
                }
                else
                {
                    selectItemId = 0;
                }
            }
            else
            {
                if(selectItemId>0 && knapsackSystem.FindGoods(selectItemId)==null)
                {
                    selectItemId = 0;
                }
            }
            // Sets the count first, then redraws rows already on screen so they pick up the new
            // data.
            ItemScrollView.SetListItemCount(total, isResetPos);
            ItemScrollView.RefreshAllShownItem();

            RefreshSelectItem();

        }

        public void RefreshPiFu()
        {
            if (ItemScrollView.gameObject.activeSelf)
            {
                ItemScrollView.gameObject.SetActive(false);
            }
            if (wupin.activeSelf)
            {
                wupin.SetActive(false);
            }
            if (itemToggleManager.parent.gameObject.activeSelf)
            {
                itemToggleManager.parent.gameObject.SetActive(false);
            }
        }

        #region 物品

        public void ClickItem(ItemElem elem)
        {
            // The clicked element's index holds the entry's Cid.
            selectItemId = (int)elem.index;
            RefreshSelectItem();
            ItemScrollView.RefreshAllShownItem();
        }



        private CommonItemElem itemShow;
        /// <summary>
        /// Fills the detail pane from selectItemId. The count comes from the local player's Count
        /// attribute.
        /// </summary>
        public void RefreshSelectItem()
        {
            if(selectItemId>0)
            {
                if (!wupin.activeSelf)
                {
                    wupin.SetActive(true);
                }
                if (framebg.gameObject.activeSelf)
                {
                    framebg.gameObject.SetActive(false);
                }
                ItemType type = Helper.GetItemType(selectItemId);
                int count= (int)Game.localPlayer.OpAttr(0,selectItemId, AttributeType.Count, AttrOp.GetVal, new FuncParam());
                itemShow.Refresh(selectItemId, count);
                var cf = Config.ConfigManager.Instance.Get<Config.ItemConfig>(selectItemId);
                txt_itemName.text = Helper.GetItemName(cf);
                txt_itemdes.text = Helper.GetItemDes(cf.Id);
                bool isShow = false;
                // The use controls appear only for ItBox entries and for ItFood entries whose
                // ConsumablesConfig type is 2. The same food condition makes OnclickUseItem open a
                // separate panel.
                if (type == ItemType.ItBox)
                {
                    isShow = true;
                }
                else if (type == ItemType.ItFood)
                {
                    isShow = Config.ConfigManager.Instance.Get<Config.ConsumablesConfig>(selectItemId).type == 2;
                }
                if (isShow)
                {
                    if (!itemCtl.activeSelf)
                    {
                        itemCtl.SetActive(true);
                    }
                    txt_total.text = "/ " + count.ToString();
                    if (type == ItemType.ItFood)
                    {
                        // Food starts the counter with 1 as its first argument, while boxes pass
                        // the owned count.
                        itemGunGong.Refresh(1, 1, 1);
                    }
                    else
                    {
                        itemGunGong.Refresh(count, 1, 1);
                    }
                }
                else
                {
                    if (itemCtl.activeSelf)
                    {
                        itemCtl.SetActive(false);
                    }
                }
            }
            else
            {
                // With no selection, this shows placeholder text, hides wupin and shows framebg.
                txt_itemName.text = "无";
                txt_itemdes.text = "无";
                if (wupin.activeSelf)
                {
                    wupin.SetActive(false);
                }
                if (!framebg.gameObject.activeSelf)
                {
                    framebg.gameObject.SetActive(true);
                }
            }
        }

        private GunDongElem itemGunGong;

        private void InputRefreshCount(string val)
        {
            int v = 0;
            // Non-numeric text is ignored, and the counter keeps its value.
            if(int.TryParse(val,out v))
            {
                itemGunGong.SetCurCount(v);
            }
        }

        private void GunDongRefresh()
        {
            // Writes the counter's curCount back into the input field. The field's interactable
            // flag is turned off for the write and then back on.
            Input_count.interactable = false;
            Input_count.text = (this.itemGunGong.curCount).ToString();
            Input_count.interactable = true;
        }
        #endregion

        #region 道具选项

        CommonToggleManager itemToggleManager;
        public void SelectItemToggle(ItemElem elem)
        {
            itemToggleManager.toggleSelect = (int)elem.index;
            RefreshItemToggle(true);
        }

        /// <summary>
        /// Rebuilds items for the current sub-tab, then applies the same round-up row count and
        /// selection rules as RefreshGoods. Existence is checked with IsExistItem.
        /// </summary>
        public void RefreshItemToggle(bool isResetPos)
        {
            
            if (itemToggleManager.toggleSelect == (int)ItemType.ItHero)
            {
                RefreshAll_Item();
                
            }
            else if (itemToggleManager.toggleSelect == (int)ItemType.ItBox)
            {
                RefreshRes_Item();

                
            }
            else if (itemToggleManager.toggleSelect == (int)ItemType.ItFood)
            {
                RefreshZengYi_Item();

            }
            else if (itemToggleManager.toggleSelect == (int)ItemType.ItChip)
            {
                RefreshChip_Item();

            }
            else if (itemToggleManager.toggleSelect == (int)ItemType.ItEquip)
            {
                RefreshOther_Item();
            }
            // If the sub-tab value matches no branch, items keeps its previous contents.
            total = items.Count / lineCount;
            if (items.Count % lineCount > 0)
            {
                total++;
            }
            if (isResetPos)
            {
                if (items.Count > 0)
                {
                    selectItemId = items[0].Cid;
                }
                else
                {
                    selectItemId = 0;
                }
            }
            else
            {
                if (selectItemId > 0)
                {
                    if(!IsExistItem(selectItemId))
                    {
                        selectItemId = 0;
                    }
                }
            }
            ItemScrollView.SetListItemCount(total, isResetPos);
            ItemScrollView.RefreshAllShownItem();

            RefreshSelectItem();
        }
        bool IsExistItem(int itemId)
        {
            // Linear scan by Cid over the current filtered list.
            foreach(var item in items)
            {
                if(item.Cid==itemId)
                {
                    return true;
                }
            }
            return false;
        }
        public void RefreshAll_Item()
        {
            items.Clear();
            // The ItHero sub-tab shows all Items followed by all HeroChips.
            items.AddRange(knapsackSystem.itemData.Items);
            items.AddRange(knapsackSystem.itemData.HeroChips);
        }

        public void RefreshRes_Item()
        {
            items.Clear();
            knapsackSystem.GetItemByType(ItemType.ItBox, items);
        }

        public void RefreshZengYi_Item()
        {
            items.Clear();
            knapsackSystem.GetItemByType(ItemType.ItFood, items);
        }

        public void RefreshChip_Item()
        {
            items.Clear();
            items.AddRange(knapsackSystem.itemData.HeroChips);
        }

        /// <summary>
        /// Keeps every Item except ItBox and ItFood types. HeroChips are not included.
        /// </summary>
        public void RefreshOther_Item()
        {
            items.Clear();
            ItemType type = ItemType.ItNone;
            foreach(var item in knapsackSystem.itemData.Items)
            {
                type = Helper.GetItemType(item.Cid);
                if (type==ItemType.ItBox||type==ItemType.ItFood)
                {
                    continue;
                }
                items.Add(item);
            }
        }

        #endregion

        /// <summary>
        /// 使用道具
        /// </summary>
        async void OnclickUseItem()
        {
            // Type-2 food opens SelectAddUpBoxPanel with the item id instead of sending a use
            // request.
            if (Helper.GetItemType(selectItemId) == ItemType.ItFood&& Config.ConfigManager.Instance.Get<Config.ConsumablesConfig>(selectItemId).type==2)
            {
                UIManager.Instance.Show(FrameType.SelectAddUpBoxPanel,new object[] { selectItemId});
                return;
            }
            var request = new C2G_UseItemRequest();
            request.ItemId = selectItemId;
            // The amount to use comes from the counter, not from the raw input text.
            request.Count = this.itemGunGong.curCount;
            // A null result or a different response type skips both branches.
            var rsp = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_UseItemResponse;
            if (rsp != null && rsp.ErrorCode == 0)
            {
                // Redraws with false, so the scroll position stays and a used-up selection falls
                // back to 0. An award panel opens only when awards came back.
                RefreshItemToggle(false);
                if(rsp.Awards.Count>0)
                {
                    UIManager.Instance.Show(FrameType.AwardPanel,new object[] { rsp.Awards});
                }
            }
            else if(rsp!=null)
            {
                // A non-zero error code is shown as a hint.
                Helper.ShowHint(rsp.ErrorCode);
            }
        }
    }
}
