/*
 * Runs a shop screen that lists the shops of one type as toggles, sorts each shop's items into
 * category tabs and shows them five per row in a scrolling list. Show takes the shop type and an
 * optional shop id and builds the shop toggles. The toggle callbacks then cascade: picking a shop
 * resets the item tab, and picking a tab rebuilds the shared items list and the row total. The
 * list view reads items and the detail area reads selectItemId. About once a second, FixedUpdate
 * adds shops that have opened, drops ones that have closed and asks the server to reset records
 * whose reset time has passed. Shop type 2 also turns on the guild events, the guild permission
 * check and the restock and record buttons.
 */
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Config;
using UnityEngine.UI;
using SuperScrollView;

namespace Hotfix
{
    public partial class ActivityShopPanel : Frame
    {
        /// <summary>
        /// Id of the item shown in the detail area, where 0 means nothing is selected. List cells
        /// compare each item's Id2 against it to decide which one is highlighted.
        /// </summary>
        private int selectItemId;
        private KnapsackSystem knapsackSystem;
        private GuildSystem guildSystem;
        private CommonToggle2Manager toggleManager;
        private CommonToggleManager itemToggleManager;
        /// <summary>
        /// Number of list rows, which is the item count divided by lineCount and rounded up.
        /// OnGetItemByIndex returns null for any row outside 0 to total-1.
        /// </summary>
        private int total;
        /// <summary>
        /// Count selector for the purchase amount. Its change callback mirrors the value into
        /// Input_count, and its curCount is the amount sent when buying.
        /// </summary>
        private GunDongElem itemGunGong;
        private CommonItemElem itemShow;
        /// <summary>
        /// Shop type from the first Show argument. Only shops with this type are listed, and the
        /// value 2 turns on the guild parts of the panel.
        /// </summary>
        private int shopType;
        /// <summary>
        /// Items per list row: row r shows items r*5 through r*5+4.
        /// </summary>
        private int lineCount = 5;
        /// <summary>
        /// Seconds left until the next periodic scan in FixedUpdate.
        /// </summary>
        private float decTime = 1f;

        public override void Init()
        {
            base.Init();
            btn_return.onClick.AddListener(Close);
            // List rows are built on demand by OnGetItemByIndex.
            ItemScrollView.InitListView(3, OnGetItemByIndex);

            knapsackSystem = SystemManager.Get<KnapsackSystem>();
            // Shop toggles call RefreshToggle and SelectToggle, and item tabs call
            // RefreshItemToggle and SelectItemToggle. Together they form the shop, tab, list
            // cascade.
            toggleManager = new CommonToggle2Manager(toggleGroup, RefreshToggle, SelectToggle, null, togglePrefab);
            itemToggleManager = new CommonToggleManager(itemToggleGroup, RefreshItemToggle, SelectItemToggle);

            itemGunGong = new GunDongElem();
            itemGunGong.Init(gundong);
            itemGunGong.change = GunDongRefresh;
            itemShow = new CommonItemElem();
            itemShow.Init(selectItem);
            Input_count.onValueChanged.AddListener(InputRefreshCount);
            btn_use.onClick.AddListener(OnclickUseItem);
            btn_guildbuhuo.onClick.AddListener(OnclickGuildBuHuo);
            btn_guildrecord.onClick.AddListener(OnclickGuildShopRecord);
            // Each of these handlers returns at once unless the panel is showing a guild shop.
            AddRegister(EventIdType.DeleteGuild, GuildDeleteEvent);
            AddRegister(EventIdType.GuildShopItemRefresh, GuildShopItemEvent);
            AddRegister(EventIdType.GuildLocalMemberRefresh, GuildLocalMemberEvent);
        }
        public override void ToTopRefresh(bool isFromShow)
        {
            base.ToTopRefresh(isFromShow);
            // Re-shows the top asset panel, passing this panel, each time this panel becomes the
            // topmost one.
            UIManager.Instance.Show(FrameType.TopAssetPanel, null, this);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg[0] must be a boxed int. arg[1], when present, is the id of the shop to
            // preselect.
            shopType = (int)arg[0];
            // Start on tab 61, the all-items filter in RefreshItemToggle, with no item selected.
            itemToggleManager.toggleSelect = 61;
            selectItemId = 0;
            // Setting it to zero makes the first FixedUpdate after opening run its scan
            // immediately instead of waiting a second.
            decTime = 0;
            if (shopType == 2)
            {
                guild.SetActive(true);
                // guildSystem is only fetched here, so each guild path checks shopType == 2 before
                // using it.
                guildSystem = SystemManager.Get<GuildSystem>();
                RefreshGuildInfo();
                txt_title.text = "公会商店";
            }
            else
            {
                guild.SetActive(false);
                txt_title.text = "活动商店";
            }
            // Builds the toggles and picks the selected shop before RefreshToggle(true) below
            // loads that shop's items.
            InitShopSelect(arg.Length > 1 ? (int)arg[1] : 0);

            toggleManager.RefreshToggle(true);
        }

        public void GuildDeleteEvent(EventPackage package)
        {
            if (shopType != 2)
            {
                return;
            }
            // Deleting the guild closes a panel that shows the guild shop.
            Close();
        }

        public void GuildShopItemEvent(EventPackage package)
        {
            if (shopType != 2)
            {
                return;
            }
            // Guild stock changed. Rebuild the current tab without moving the scroll, and keep the
            // selection if that item is still listed.
            itemToggleManager.RefreshToggle(false);
        }

        public void GuildLocalMemberEvent(EventPackage package)
        {
            if (shopType != 2)
            {
                return;
            }
            // Member data changed, so the restock permission may have changed too.
            RefreshGuildInfo();
        }

        private void RefreshGuildInfo()
        {
            GuildMember_DBComponent member = guildSystem.FindMember(Game.localPlayer.id);
            // The restock button is shown only to members whose role allows restocking shop items.
            btn_guildbuhuo.gameObject.SetActive(member.IsCanOp(GuildOpType.BuhuoShopItem));
        }

        /// <summary>
        /// 初始商店选项
        /// </summary>
        private void InitShopSelect(int shopId)
        {
            // Rebuilds the shop toggles from config. Each shop of the current type that is open at
            // the game time gets a toggle, and shopId is selected if it is among them. Otherwise
            // the first element of toggleManager.elems is chosen. If no shop is open, toggleSelect
            // stays 0, and every item filter then returns an empty list.
            toggleManager.ResetAll();
            toggleManager.toggleSelect = 0;
            foreach(ActivityShopConfig config in ConfigManager.Instance.GetAll<ActivityShopConfig>())
            {
                if (config.shopType != shopType || !TimeHelper.IsInTime(Game.gameTime, config.openType, config.createTime, config.endTime, config.loop, config.openTime, config.closeTime))
                {
                    continue;
                }
                if (shopId == config.Id)
                {
                    toggleManager.toggleSelect = shopId;
                }
                AddShop(config);
            }

            if(toggleManager.toggleSelect <= 0 && toggleManager.elems.Count > 0)
            {
                toggleManager.toggleSelect = (int)toggleManager.elems[0].index;
            }
        }

        /// <summary>
        /// 添加商店
        /// </summary>
        private void AddShop(ActivityShopConfig shopConfig)
        {
            CommonToggle2 elem = toggleManager.Take();
            elem.RefreshActivityShop(shopConfig);
            // Moving each new toggle to the end keeps the toggles in the order they were added,
            // including toggles reused from the pool.
            elem.obj.transform.SetAsLastSibling();
        }

        /// <summary>
        /// 界面更新
        /// </summary>
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // Counts down in fixed-step time, so the body below runs about once per second.
            decTime -= Time.fixedDeltaTime;
            if (decTime > 0)
            {
                return;
            }
            decTime = 1f;
            ActivityShopConfig config;
            //新增商店处理
            foreach (ActivityShopConfig shopConfig in ConfigManager.Instance.GetAll<ActivityShopConfig>())
            {
                // First pass: add a toggle for each shop of this type that has no toggle yet and
                // is now open.
                if (shopType != shopConfig.shopType)
                {
                    continue;
                }
                config = shopConfig as ActivityShopConfig;
                if (toggleManager.FindByIndex(config.Id) != null)
                {
                    continue;
                }
                if (!TimeHelper.IsInTime(Game.gameTime, config.openType, config.createTime, config.endTime, config.loop, config.openTime, config.closeTime))
                {
                    continue;
                }
                AddShop(shopConfig);
            }

            //没有开放的商店
            List<int> removeList = ListPoolManager.Take<int>();
            // Second pass: closed shops are collected and removed after the loop, so
            // toggleManager.elems does not change while it is being enumerated. The pooled list is
            // handed back at the end.
            foreach (ItemElem elem in toggleManager.elems)
            {
                int index = (int)elem.index;
                ActivityShopConfig shopConfig = ConfigManager.Instance.Get<ActivityShopConfig>(index);
                if (!TimeHelper.IsInTime(Game.gameTime, shopConfig.openType, shopConfig.createTime, shopConfig.endTime, shopConfig.loop, shopConfig.openTime, shopConfig.closeTime))
                {
                    removeList.Add(index);
                    continue;
                }
                // Shops that never reset are skipped, and so are shops with no buy record yet.
                if (!Helper.IsNeedReset(shopConfig))
                {
                    continue;
                }
                ActivityShopBuyInfo info = knapsackSystem.FindShop(index);
                if (info == null)
                {
                    continue;
                }
                // A refresh is requested only once the next reset time is earlier than the game
                // time. That time is computed from the stored RefreshTime and the shop's refresh
                // setting.
                if (TimeHelper.CalculationResetTime(info.RefreshTime, shopConfig.refreshTime) >= Game.gameTime)
                {
                    continue;
                }
                RefreshRecord(index);
            }
            foreach (int index in removeList)
            {
                toggleManager.Back(index);
            }
            ListPoolManager.Back(removeList);
        }

        /// <summary>
        /// Asks the server to reset one shop's buy record. The await lets the panel close in the
        /// meantime, so the result is ignored unless the panel is still shown. On ErrorCode 0 the
        /// new refresh time is stored, and if that shop is on screen its items are redrawn so the
        /// limits show the reset counts. ErrorCode 28 only stores the returned time and logs it.
        /// Any other code, or a null response, changes nothing.
        /// </summary>
        public async void RefreshRecord(int shopId)
        {
            C2G_RefreshRequest msg = new C2G_RefreshRequest();
            msg.Params1.Add(shopId);
            msg.Refresh = RefreshType.ActivityShopRefresh;
            G2C_RefreshResponse response = await ClientNetwork.Instance.Call(msg, SessionType.Gate) as G2C_RefreshResponse;
            if (State != FrameState.Show)
            {
                return;
            }
            if (response != null)
            {
                if (response.ErrorCode == 0)
                {
                    knapsackSystem.FindShop(shopId).RefreshTime = response.Params1[0];
                    if (toggleManager.toggleSelect == shopId)
                    {
                        toggleManager.RefreshToggle(false);
                    }
                }
                else if (response.ErrorCode == 28)
                {
                    ActivityShopBuyInfo info = knapsackSystem.FindShop(shopId);
                    info.RefreshTime = response.Params1[0];
                    Debug.LogError(string.Format("shop.RefreshTime: {0}", info.RefreshTime));
                }
            }
        }
        /// <summary>
        /// Items of the selected shop after the current tab's filter. The list view, IsExistItem
        /// and the detail logic read it, and each filter method clears and rebuilds it.
        /// </summary>
        List<ActivityShopItemConfig> items = new List<ActivityShopItemConfig>();
        /// <summary>
        /// Builds row `index` from items[index*5] to items[index*5+4], stopping at the end of the
        /// list. For example, with 12 items, row 2 holds only items 10 and 11. All cells in the row
        /// share the buy record of the selected shop.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int index)
        {
            if (index < 0 || index >= total)
            {
                return null;
            }

            LoopListViewItem2 item = listView.NewListViewItem("RowItem");
            CommonItemElemManager itemManager = null;
            // A recycled row keeps its CommonItemElemManager in UserObjectData, so only new rows
            // create one. ResetAll then clears what the row showed before.
            if (item.UserObjectData == null)
            {
                itemManager = new CommonItemElemManager(item.transform, ClickItem);
                item.UserObjectData = itemManager;
            }
            else
            {
                itemManager = item.UserObjectData as CommonItemElemManager;
            }
            itemManager.ResetAll();
            ActivityShopItemConfig config = null;

            ActivityShopBuyInfo info = knapsackSystem.FindShop(toggleManager.toggleSelect);
            int maxCount = int.MaxValue;
            for (int i = 0; i < lineCount; i++)
            {
                int tindex = index * lineCount + i;
                if (tindex >= items.Count)
                {
                    break;
                }
                maxCount = int.MaxValue;
                config = items[tindex];
                CommonItemElem elem = itemManager.Take();
                // The remaining count is int.MaxValue without a limit, and otherwise the limit
                // minus the times bought. A guild shop also caps it at the guild stock, and a
                // negative result is shown as 0. Example: limit 5, bought 2 and guild stock 1 give
                // 1.
                if (config.limit > 0)
                {
                    maxCount = config.limit - Helper.GetBuyCount(info, config.Id2);
                }
				if(shopType == 2)
				{
                    int count = guildSystem.GetGuildShopItemCount(toggleManager.toggleSelect, config.Id2);
                    if (count < maxCount)
                    {
                        maxCount = count;
                    }
				}
                // The third argument highlights the cell whose item is the selected one.
                elem.Refresh(config.Id2, maxCount < 0 ? 0 : maxCount, config.Id2 == selectItemId, true);
                elem.obj.transform.SetAsLastSibling();
            }

            return item;
        }

        public void SelectToggle(ItemElem elem)
        {
            // Stores the picked shop, then falls back to the first item tab through RefreshToggle.
            toggleManager.toggleSelect = (int)elem.index;
            RefreshToggle(false);
        }

        public void RefreshToggle(bool isResetPos = false)
        {
            // Switching shop goes back to tab 61 and reloads with the scroll reset and the shop's
            // first item selected.
            itemToggleManager.toggleSelect = 61;
            itemToggleManager.RefreshToggle(true);
        }

        public void ClickItem(ItemElem elem)
        {
            // The clicked element's index is taken as the item id. Every shown row is redrawn so
            // the highlight moves.
            selectItemId = (int)elem.index;
            RefreshSelectItem();
            ItemScrollView.RefreshAllShownItem();
        }

        /// <summary>
        /// Fills the detail area for selectItemId, using the same remaining-count rule as the list
        /// rows. It then passes the smaller of what the player can afford and what remains to the
        /// count selector. Example: 250 of the cost item at price 100, with limit 5 and 1 bought,
        /// gives maxbuy = 2 and maxCount = 4, so 2. With no item selected it shows placeholder
        /// texts and swaps the item area for the empty frame.
        /// </summary>
        public void RefreshSelectItem()
        {
            if (selectItemId > 0)
            {
                // The activeSelf checks call SetActive only when the state really changes.
                if (!wupin.activeSelf)
                {
                    wupin.SetActive(true);
                }
                if (framebg.gameObject.activeSelf)
                {
                    framebg.gameObject.SetActive(false);
                }
                ActivityShopConfig shopConfig = ConfigManager.Instance.Get<ActivityShopConfig>(toggleManager.toggleSelect);
                ActivityShopBuyInfo info = knapsackSystem.FindShop(toggleManager.toggleSelect);
                ActivityShopItemConfig config = ConfigManager.Instance.Get<ActivityShopItemConfig>(toggleManager.toggleSelect, selectItemId);
                ItemType itemType = Helper.GetItemType(selectItemId);
                int maxCount = int.MaxValue;
                if(config.limit > 0)
                {
                    maxCount = config.limit - Helper.GetBuyCount(info, selectItemId);
                }
                if (shopType == 2)
                {
                    int count = guildSystem.GetGuildShopItemCount(toggleManager.toggleSelect, selectItemId);
                    if (count < maxCount)
                    {
                        maxCount = count;
                    }
                }
                itemShow.Refresh(selectItemId, maxCount, false, false);
                txt_itemName.text = Helper.GetItemName(selectItemId);
                txt_itemdes.text = Helper.GetItemDes(selectItemId);
                if (!itemCtl.activeSelf)
                {
                    itemCtl.SetActive(true);
                }
                txt_total.text = "/ " + maxCount;
                txt_price.text = config.price.ToString();
                // A limited item shows remaining/limit, and an unlimited one shows only the
                // remaining value.
                if (config.limit > 0)
                {
                    txt_limit.text = maxCount + "/" + config.limit;
                }
                else
                {
                    txt_limit.text = maxCount.ToString();
                }
                // Amount the player holds of the shop's cost item.
                long money = Game.localPlayer.OpAttr(0, shopConfig.costType, AttributeType.Count);
                txt_res.text = Helper.GetItemName(shopConfig.costType) + ":" + money;
                // Integer division, so a partial price rounds down.
                long maxbuy = money / config.price;
                itemGunGong.Refresh((int)(maxbuy > maxCount ? maxCount : maxbuy), 1, 1);
                return;
            }
            txt_itemName.text = "无";
            txt_itemdes.text = "无";
            txt_price.text = "0";
            txt_limit.text = "0/0";
            if (wupin.activeSelf)
            {
                wupin.SetActive(false);
            }
            if (!framebg.gameObject.activeSelf)
            {
                framebg.gameObject.SetActive(true);
            }
        }

        private void InputRefreshCount(string val)
        {
            int count = 0;
            // Text that does not parse as a number is ignored, and the selector keeps its count.
            if (int.TryParse(val, out count))
            {
                itemGunGong.SetCurCount(count);
            }
        }

        /// <summary>
        /// Copies the selector's count into the input field. InputRefreshCount handles the opposite
        /// direction.
        /// </summary>
        private void GunDongRefresh()
        {
            Input_count.interactable = false;
            Input_count.text = itemGunGong.curCount.ToString();
            Input_count.interactable = true;
        }

        public void SelectItemToggle(ItemElem elem)
        {
            // Picking an item tab reloads with the scroll reset and selects that tab's first item.
            itemToggleManager.toggleSelect = (int)elem.index;
            RefreshItemToggle(true);
        }

        /// <summary>
        /// Rebuilds items with the current tab's filter: 61 all, 62 ItBaoWu, 63 ItFood, 64
        /// ItHeroChip, 65 the rest. Any other index leaves items unchanged. The row total rounds
        /// up, so 12 items give 12 / 5 = 2 rows plus 1 for the remainder, 3 in all. With isResetPos
        /// set, the first item is selected, or none if the list is empty. Otherwise the old
        /// selection stays only if it is still listed. The list, the shown rows and the detail area
        /// are then redrawn.
        /// </summary>
        public void RefreshItemToggle(bool isResetPos)
        {
            if (itemToggleManager.toggleSelect == 61)
            {
                RefreshAll_Item();
            }
            else if (itemToggleManager.toggleSelect == 62)
            {
                RefreshRes_Item();
            }
            else if (itemToggleManager.toggleSelect == 63)
            {
                RefreshZengYi_Item();
            }
            else if (itemToggleManager.toggleSelect == 64)
            {
                RefreshChip_Item();
            }
            else if (itemToggleManager.toggleSelect == 65)
            {
                RefreshOther_Item();
            }
            total = items.Count / lineCount;

            if (items.Count % lineCount > 0)
            {
                total++;
            }
            if (isResetPos)
            {
                if (items.Count > 0)
                {
                    selectItemId = items[0].Id2;
                }
                else
                {
                    selectItemId = 0;
                }
            }
            else if (selectItemId > 0 && !IsExistItem(selectItemId))
            {
                selectItemId = 0;
            }

            ItemScrollView.SetListItemCount(total, isResetPos);
            ItemScrollView.RefreshAllShownItem();
            RefreshSelectItem();
        }

        /// <summary>
        /// Linear search of the filtered list by item id.
        /// </summary>
        private bool IsExistItem(int itemId)
        {
            foreach(ActivityShopItemConfig config in items)
            {
                if (config.Id2 == itemId)
                {
                    return true;
                }
            }
            return false;
        }

        public void RefreshAll_Item()
        {
            // Each filter first clears items. So no selected shop (toggleSelect <= 0) or a shop
            // with no item table leaves the list empty.
            items.Clear();
            if (toggleManager.toggleSelect <= 0)
            {
                return;
            }
            Dictionary<int, ActivityShopItemConfig> dic = ConfigManager.Instance.GetDic<ActivityShopItemConfig>(toggleManager.toggleSelect);
            if (dic != null)
            {
                items.AddRange(dic.Values);
            }
        }

        /// <summary>
        /// Keeps only items of type ItBaoWu.
        /// </summary>
        public void RefreshRes_Item()
        {
            items.Clear();
            if (toggleManager.toggleSelect <= 0)
            {
                return;
            }
            Dictionary<int, ActivityShopItemConfig> dic = ConfigManager.Instance.GetDic<ActivityShopItemConfig>(toggleManager.toggleSelect);
            if (dic != null)
            {
                foreach (ActivityShopItemConfig config in dic.Values)
                {
                    ItemType itemType = Helper.GetItemType(config.Id2);
                    if (itemType != ItemType.ItBaoWu)
                    {
                        continue;
                    }
                    items.Add(config);
                }
            }
        }

        /// <summary>
        /// Keeps only items of type ItFood.
        /// </summary>
        public void RefreshZengYi_Item()
        {
            items.Clear();
            if (toggleManager.toggleSelect <= 0)
            {
                return;
            }
            Dictionary<int, ActivityShopItemConfig> dic = ConfigManager.Instance.GetDic<ActivityShopItemConfig>(toggleManager.toggleSelect);
            if (dic != null)
            {
                foreach (ActivityShopItemConfig config in dic.Values)
                {
                    ItemType itemType = Helper.GetItemType(config.Id2);
                    if (itemType != ItemType.ItFood)
                    {
                        continue;
                    }
                    items.Add(config);
                }
            }
        }

        /// <summary>
        /// Keeps only items of type ItHeroChip.
        /// </summary>
        public void RefreshChip_Item()
        {
            items.Clear();
            if (toggleManager.toggleSelect <= 0)
            {
                return;
            }
            Dictionary<int, ActivityShopItemConfig> dic = ConfigManager.Instance.GetDic<ActivityShopItemConfig>(toggleManager.toggleSelect);
            if (dic != null)
            {
                foreach (ActivityShopItemConfig config in dic.Values)
                {
                    ItemType itemType = Helper.GetItemType(config.Id2);
                    if (itemType != ItemType.ItHeroChip)
                    {
                        continue;
                    }
                    items.Add(config);
                }
            }
        }

        /// <summary>
        /// Keeps every item not taken by the three other filters, including ItNone. Tabs 62 to 65
        /// together therefore hold the same items as tab 61.
        /// </summary>
        public void RefreshOther_Item()
        {
            items.Clear();
            if (toggleManager.toggleSelect <= 0)
            {
                return;
            }
            ItemType itemType = ItemType.ItNone;
            Dictionary<int, ActivityShopItemConfig> dic = ConfigManager.Instance.GetDic<ActivityShopItemConfig>(toggleManager.toggleSelect);
            if (dic != null)
            {
                foreach (ActivityShopItemConfig config in dic.Values)
                {
                    itemType = Helper.GetItemType(config.Id2);
                    if (itemType == ItemType.ItHeroChip || itemType == ItemType.ItBaoWu || itemType == ItemType.ItFood)
                    {
                        continue;
                    }
                    items.Add(config);
                }
            }
        }

        /// <summary>
        /// Buys curCount of the selected item from the selected shop, and sends nothing for a count
        /// below 1. On success the current tab is rebuilt without a scroll reset, so limits and
        /// stock update and the selection stays if still listed. An error code is shown as a hint,
        /// and a null response is ignored.
        /// </summary>
        private async void OnclickUseItem()
        {
            if (itemGunGong.curCount < 1)
            {
                return;
            }
            C2G_ActivityShopDuiHuanRequest msg = new C2G_ActivityShopDuiHuanRequest();
            msg.ShopId = toggleManager.toggleSelect;
            msg.ItemId = selectItemId;
            msg.Count = itemGunGong.curCount;
            G2C_ActivityShopDuiHuanResponse response = await ClientNetwork.Instance.Call(msg, SessionType.Gate) as G2C_ActivityShopDuiHuanResponse;
            if (response != null && response.ErrorCode == 0)
            {
                RefreshItemToggle(false);
            }
            else if (response != null)
            {
                Helper.ShowHint(response.ErrorCode);
            }
        }

        /// <summary>
        /// Guild restock needs both a selected item and a selected shop. It opens the quick-buy
        /// panel with the item's buhuoCost.
        /// </summary>
        private void OnclickGuildBuHuo()
        {
            if(selectItemId <= 0 || toggleManager.toggleSelect <= 0)
            {
                return;
            }
            ActivityShopItemConfig config = ConfigManager.Instance.Get<ActivityShopItemConfig>(toggleManager.toggleSelect, selectItemId);
            // Copied before the callback, so the message targets the shop that was selected when
            // the panel opened, even if the toggle changes later.
            int shopId = toggleManager.toggleSelect;
            Helper.ShowQuickBuyPanel(selectItemId, 0, 0, config.buhuoCost, 1069, "公会补货", (FuncParam val) =>
             {
                // The guild id is read when the player confirms. If the player has no guild by
                // then, nothing is sent.
                long guildId = Game.localPlayer.baseInfo.GuildId;
                if (guildId <= 0)
                {
                    return;
                }
                C2S_GuildAddItemMessage msg = new C2S_GuildAddItemMessage();
                msg.Cid = (int)val.i1;
                msg.Count = (int)val.i2;
                msg.GuildId = guildId;
                msg.ShopId = shopId;
                // One-way send: no reply is awaited here.
                ClientNetwork.Instance.Send(msg, SessionType.Gate);
             });
        }

        private void OnclickGuildShopRecord()
        {
            if(toggleManager.toggleSelect <= 0)
            {
                return;
            }
            // Opens the guild shop record panel for the selected shop, passing its id as the only
            // argument.
            UIManager.Instance.Show(FrameType.GuildShopRecordPanel, new object[] { toggleManager.toggleSelect });
        }
    }
}
