/*
 * Lists the records of one guild shop in a LoopListView2. Show takes the shop id from arg[0],
 * empties the list and calls Load. Load requests the records from the Gate session and, on
 * success, replaces the local list and resets the item count. Rows are then built through
 * OnGetItemByIndex.
 */
using Data;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
    public class GuildShopRecordPanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public LoopListView2 list;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.btn_close = this.Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.list = this.Rc.Get<GameObject>("list").GetComponent<LoopListView2>();
        }
        public void ClearData()
        {
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            this.list = null;
        }
        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.Close);
            // Registers OnGetItemByIndex as the callback that builds each row.
            this.list.InitListView(3, this.OnGetItemByIndex, null);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg[0] must be a boxed int; any other type throws InvalidCastException here.
            shopId = (int)arg[0];
            // Clearing the records and the count before Load keeps rows from an earlier shop off
            // screen while the request is pending. If the request fails, the list stays empty.
            records.Clear();
            this.list.SetListItemCount(0, true);
            this.list.RefreshAllShownItem();
            this.Load();
        }
        private async void Load()
        {
            C2S_GetGuildShopRecordRequest request = new C2S_GetGuildShopRecordRequest();
            request.GuildId = Game.localPlayer.baseInfo.GuildId;
            request.ShopId = shopId;
            S2C_GetGuildShopRecordResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as S2C_GetGuildShopRecordResponse;
            if (((response != null) && (response.ErrorCode == 0)))
            {
                records.Clear();
                records.AddRange(response.Records);
                this.list.SetListItemCount(records.Count, true);
                this.list.RefreshAllShownItem();
            }
        }
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            // Returns null for indexes outside records; for example, index 5 is out of range when
            // 5 records are loaded.
            if (((index < 0) || (index >= records.Count)))
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem("desElem");
            GuildStoreRecord record = records[index];
            // Op 1 formats with the guild_buhuo_record key and Op 2 with guild_buy_record, both
            // filled with record.Name, the item name and the count. Any other Op value sets no
            // text.
            if ((record.Op == 1))
            {
                item.gameObject.GetComponentInChildren<Text>().text = string.Format(Helper.GetStringByKey("guild_buhuo_record"), record.Name, Helper.GetItemName(record.ItemId), record.Count);
            }
            else
            {
                if ((record.Op == 2))
                {
                    item.gameObject.GetComponentInChildren<Text>().text = string.Format(Helper.GetStringByKey("guild_buy_record"), record.Name, Helper.GetItemName(record.ItemId), record.Count);
                }
            }
            return item;
        }
        /// <summary>
        /// Holds the records from the last successful Load; OnGetItemByIndex indexes into this
        /// list.
        /// </summary>
        private List<GuildStoreRecord> records = new List<GuildStoreRecord>();
        private int shopId;
    }
}
