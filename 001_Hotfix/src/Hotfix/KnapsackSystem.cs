/*
 * Keeps the client copy of the player's inventory in itemData, fetched from the gate server by
 * Load and then edited in place. Generic attribute operations arrive through the Op methods, which
 * pick a case by attribute type and operation and call the Find/Set helpers for the matching
 * collection: bag items, skill books, hero chips, skill chips, goods or activity-shop purchase
 * records. Every collection is a list searched linearly by Cid. Many setters queue a change event
 * through EventDispatcher.DelayRun. The other members read itemData, which stays null until Load
 * succeeds.
 */
using System;
using System.Collections.Generic;
using Data;
using Hotfix.Config;

namespace Hotfix
{
    public class KnapsackSystem : GameSystem
    {
        /// <summary>
        /// Replaced as a whole by the response's Info on each successful Load, not merged.
        /// </summary>
        public PlayerItem_DBComponent itemData; // 玩家背包信息,数据由DB拉到

        /// <summary>
        /// Set by RefreshTempBeibao to Game.nowTime plus 3000 when the refresh call returns no
        /// usable reply.
        /// </summary>
        public long goodsRefreshTime;

        /// <summary>
        /// Returns false on a missing reply or any non-success error code and leaves itemData
        /// unchanged in that case.
        /// </summary>
        public override async System.Threading.Tasks.Task<bool> Load()
        {
            var req = new C2G_GetPlayerItemRequest();
            // The as cast turns a reply of an unexpected type into null, which is then handled the
            // same way as no reply.
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_GetPlayerItemResponse;
            if (response == null || response.ErrorCode != Data.ErrorCode.ERR_Success)
            {
                return false;
            }

            itemData = response.Info;
            return true;
        }



        /// <summary>
        /// Count supports set, taken from param.i1, and get. TempCount supports set only. Any other
        /// attribute type or operation leaves ret at 0, and set operations also return 0.
        /// </summary>
        public long OpItem(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            long ret = 0;
            switch(attrType)
            {
                case Data.AttributeType.Count:
                    if (op == AttrOp.SetOp)
                    {
                        SetItemCount(cid, (int)param.i1);
                    }
                    else if (op == Data.AttrOp.GetVal)
                    {
                        // Get reports the item's TotalCount rather than its Count, and 0 when the
                        // Cid is absent.
                        ret = GetItemToatlCount(cid);
                    }
                    break;

                case Data.AttributeType.TempCount:
                    if (op == Data.AttrOp.SetOp)
                    {
                        SetItemTempCount(cid, (int)param.i1);
                    }
                    break;                                         
            }

            return ret;
        }

        /// <summary>
        /// On a successful reply every item's TempCount is cleared and items left with no normal
        /// count are dropped. On any non-null reply, whether it succeeded or not, BeibaoTime is
        /// copied and a PlayerItemChange event is queued.
        /// </summary>
        public async void RefreshTempBeibao()
        {
            var req = new C2G_RefreshRequest();
            req.Refresh = Data.RefreshType.TempBeibaoRefresh;
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.G2C_RefreshResponse;
            if (response != null)
            {
                if (response.ErrorCode == Data.ErrorCode.ERR_Success)
                {
                    Data.Item item;
                    // The loop runs backwards so RemoveAt(i) only shifts entries that have already
                    // been visited.
                    for (int i = itemData.Items.Count - 1; i >= 0; i--)
                    {
                        item = itemData.Items[i];
                        item.TempCount = 0;
                        // TempCount was zeroed just above, so this test reduces to Count <= 0.
                        if (item.Count <= 0 && item.TempCount <= 0)
                        {
                            itemData.Items.RemoveAt(i);
                        }
                    }
                }
                // This runs for error replies as well, and it indexes Params1[0] either way. An
                // empty Params1 throws here.
                itemData.BeibaoTime = response.Params1[0];
                EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerItemChange, 0, 0));
            }
            else //未成功刷新
            {
                // Only a null reply, meaning no response or one of the wrong type, reaches this
                // branch. Error-coded replies take the branch above.
                goodsRefreshTime = Game.nowTime + 3 * 1000;
            }
        }

        /// <summary>
        /// Returns the first item whose Cid matches, or null. SetItemCount and SetItemTempCount
        /// call AddItem only after this returns null, which keeps items added through them at one
        /// entry per Cid.
        /// </summary>
        public Data.Item FindItem(int itemid)
        {
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                if (item.Cid == itemid)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the first match only. A missing Cid and an item with a zero total both read as 0.
        /// </summary>
        public int GetItemToatlCount(int itemid)
        {
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                if (item.Cid == itemid)
                {
                    return item.TotalCount; //总数目
                }
            }
            return 0;
        }
       
        /// <summary>
        /// Only the first match is removed, and PlayerItemChange is queued only when something was
        /// removed. The cached Count bound is never used after RemoveAt, because the method returns
        /// right away.
        /// </summary>
        public void RemoveItem(int itemid)
        {
            Data.Item item;
            int Count = itemData.Items.Count;
            for (int i = 0; i < Count; i++)
            {
                item = itemData.Items[i] as Data.Item;
                if (item.Cid == itemid)
                {
                    itemData.Items.RemoveAt(i);
                    EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerItemChange, 0, 0));
                    return;
                }
            }
        }

        /// <summary>
        /// Appends an entry with no counts set and queues no event. It does not check for an
        /// existing Cid, so the caller must have checked first.
        /// </summary>
        public Data.Item AddItem(int cid)
        {
            var item = new Data.Item();
            item.Cid = cid;
            itemData.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Example: with the cid absent and val 0, it returns without an event. With the cid
        /// present, TempCount 0 and val 0, Count becomes 0 and the entry is removed. RemoveItem
        /// then queues one PlayerItemChange and a second is queued at the end.
        /// </summary>
        public void SetItemCount(int cid, int val)
        {
            var item = FindItem(cid);
            if (item == null)
            {
                // A non-positive value for a missing item does nothing, so no empty entry is ever
                // created.
                if (val <= 0)
                    return;
                item = AddItem(cid);
                item.Count = val;
            }
            else
            {
                item.Count = val;
            }
            // An entry is dropped only once both counts are non-positive. An item that still has
            // TempCount stays listed with Count 0.
            if (item.TempCount <= 0 && item.Count <= 0)
            {
                RemoveItem(cid);
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerItemChange, 0, 0));
        }

        /// <summary>
        /// Follows the same rules as SetItemCount, applied to TempCount: create only for a positive
        /// value, and remove once both counts are non-positive.
        /// </summary>
        public void SetItemTempCount(int cid, int val)
        {
            var item = FindItem(cid);
            if (item == null)
            {
                if (val <= 0)
                    return;
                item = AddItem(cid);
                item.TempCount = val;
            }
            else
            {
                item.TempCount = val;
            }
            if (item.TempCount <= 0 && item.Count <= 0)
            {
                RemoveItem(cid);
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerItemChange, 0, 0));
        }

        /// <summary>
        /// from picks which count must be positive: 0 for Count, 1 for TempCount, 2 for TotalCount.
        /// Any other value skips every check and returns true, so all items pass.
        /// </summary>
        public bool IsHave(Data.Item item, int from)
        {
            if (from == 0)
            {
                if (item.Count <= 0)
                {
                    return false;
                }
            }
            else if (from == 1)
            {
                if (item.TempCount <= 0)
                {
                    return false;
                }
            }
            else if (from == 2)
            {
                if (item.TotalCount <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        //from = 0 背包，1 临时背包， 2 两包和总数
        public void GetItemByType(Data.ItemType itemType, List<Data.Item> items, int from = 0)
        {
            // Membership is decided by Cid range: an item is of itemType when its Cid lies inside
            // the inclusive bounds from Helper. Matches are appended to items without clearing it,
            // so results pile up across calls.
            int minId = Helper.GetItemMinIdByType(itemType);
            int maxId = Helper.GetItemMaxIdByType(itemType);
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                if (IsHave(item, from))
                {
                    if (item.Cid >= minId && item.Cid <= maxId)
                    {
                        items.Add(item);
                    }
                }
            }
        }


    

        /// <summary>
        /// Here the type comes from Helper.GetItemType applied to the ItemConfig Id fetched for
        /// each held Cid, not from a Cid range as in GetItemByType. Results are appended to items
        /// without clearing it.
        /// </summary>
        public void GetItemNotInTypes(List<Data.ItemType> itemTypes, List<Data.Item> items, int from = 0)
        {
            ItemConfig stemSurface = null;
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                if (IsHave(item, from))
                {
                    stemSurface = ConfigManager.Instance.Get<ItemConfig>(item.Cid);

                    if (!itemTypes.Contains(Helper.GetItemType(stemSurface.Id)))
                    {
                        items.Add(item);
                    }
                }
            }
        }
        
    
        //from = 0 背包，1 临时背包， 2 两包和总数
        public void GetItems(List<Data.Item> items, int from = 0)
        {
            // Appends every item that passes IsHave for from, without clearing the caller's list.
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                if (IsHave(item, from))
                {
                    items.Add(item);
                }
            }            
        }


        /// <summary>
        /// Sends unlockCount to the gate. Because the method is async void, callers cannot await it
        /// or observe its outcome.
        /// </summary>
        public async void UnlockBeibaoGrid(int unlockCount)
        {
            var req = new C2G_UnlockBeibaoGridRequest();
            req.UnlockCount = unlockCount;
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.G2C_UnlockBeibaoGridResponse;
            if (response != null)
            {
                int code = response.ErrorCode;
                if (code == Data.ErrorCode.ERR_Success)
                {

                }
            }            
        }
        /// <summary>
        /// Sends the cid to the gate. itemData is not modified by this method.
        /// </summary>
        public async void ShiftTempItem(int cid)
        {
            var req = new C2G_ShiftTempItemRequest();
            req.Cid = cid;
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.G2C_ShiftTempItemResponse;
            if (response != null)
            {
                int code = response.ErrorCode;
                if (code == Data.ErrorCode.ERR_Success)
                {
                    
                }
            }            
        }

        //已使用
        public int UsedBeibaoSize()
        {
            // Counts occupied slots by dividing each positive Count by the item's overlayCount,
            // rounding up, with overlayCount acting as per-slot capacity. The config is looked up
            // even for items that are then skipped.
            int usedSize = 0;
            ItemConfig stemSurface = null;
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                stemSurface = ConfigManager.Instance.Get<ItemConfig>(item.Cid);
                if (item.Count > 0)
                {
                    // Example: Count 25 with overlayCount 10 gives (25-1)/10+1 = 3 slots, and
                    // Count 10 gives exactly 1.
                    usedSize += (item.Count - 1) / stemSurface.overlayCount + 1;
                }
            }
            return usedSize;
        }

        //已使用
        public int UsedTempBeibaoSize()
        {
            // Uses the same rounded-up slot arithmetic as UsedBeibaoSize, applied to TempCount.
            // Example: TempCount 1 with overlayCount 5 gives 1 slot.
            int usedSize = 0;
            ItemConfig stemSurface = null;
            Data.Item item;
            foreach (var item1 in itemData.Items)
            {
                item = item1;
                stemSurface = ConfigManager.Instance.Get<ItemConfig>(item.Cid);
                if (item.TempCount > 0)
                {
                    usedSize += (item.TempCount - 1) / stemSurface.overlayCount + 1;
                }
            }            
            return usedSize;
        }


        //registeroptype @playeritem OpSkillBook AttrType:attr_skillBookCount
        public long OpSkillBook(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            // Skill books are kept in itemData.SkillBooks, apart from Items. Only the Count
            // attribute is handled: set goes through SetSkillBookCount, and get returns the book's
            // Count, or 0 when it is absent.
            long ret = 0;

            if (attrType == Data.AttributeType.Count)
            {
                if (op == AttrOp.SetOp)
                {
                    SetSkillBookCount(cid, (int)param.i1);
                }
                else if (op == Data.AttrOp.GetVal)
                {
                    Data.Item item = FindSkillBook(cid);
                    if (item == null) ret = 0;
                    else ret = item.Count;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the first SkillBooks entry with this Cid, or null.
        /// </summary>
        public Data.Item FindSkillBook(int cid)
        {
            Data.Item book;
            foreach (var item in itemData.SkillBooks)
            {
                book = item;
                if (book.Cid == cid)
                {
                    return book;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the bag setters, a non-positive count removes the book outright, and a missing
        /// book with count &lt;= 0 is ignored. No change event is queued.
        /// </summary>
        public void SetSkillBookCount(int cid, int count)
        {
            Data.Item book = FindSkillBook(cid);
            if (count <= 0)
            {
                if (book != null)
                {
                    // The Count is zeroed before removal, so any other reference to this object
                    // sees 0.
                    book.Count = 0;
                    itemData.SkillBooks.Remove(book);
                }
                return;
            }

            if (book == null) //不存在,添加到背包
            {
                book = new Data.Item();
                book.Cid = cid;
                itemData.SkillBooks.Add(book);
            }

            book.Count = count;
        }

        //type == 0全部
        public void GetSkillBooks(int type, List<Data.Item> ls)
        {
            // Appends all skill books to ls without clearing it.
            if (type == 0)
            {
                ls.AddRange(itemData.SkillBooks);
                return;
            }
            Data.Item book;
            foreach (var item in itemData.SkillBooks)
            {
                book = item as Data.Item;
            }
        }

        //registeroptype @playeritem OpHeroChip AttrType:attr_herochip AttrType:itemCount
        public long OpHeroChip(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            // Only the Count attribute is routed, to the hero chip helpers. Every other case
            // returns 0.
            long ret = 0;
            if (attrType == Data.AttributeType.Count)
            {
                if (op == AttrOp.SetOp)
                {
                    SetHeroChipCount(cid, (int)param.i1);
                }
                else if (op == Data.AttrOp.GetVal)
                {
                    ret = GetHeroChipCount(cid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the first HeroChips entry with this Cid, or null.
        /// </summary>
        public Data.Item FindHeroChip(int cid)
        {
            Data.Item chip;
            foreach (var item in itemData.HeroChips)
            {
                chip = item as Data.Item;
                if (chip.Cid == cid)
                {
                    return chip;
                }
            }
            return null;
        }
        /// <summary>
        /// Creates the chip if it is missing and stores count exactly as given, zero or negative
        /// included, so this method never removes a chip. HeroChipChange is queued every time.
        /// </summary>
        public void SetHeroChipCount(int cid, int count)
        {
            Data.Item chip = FindHeroChip(cid);
            if (chip == null) //不存在,添加到
            {
                chip = new Data.Item();
                chip.Cid = cid;
                itemData.HeroChips.Add(chip);
            }
            chip.Count = count;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HeroChipChange, 0, 0));
        }

        /// <summary>
        /// A missing chip reads as 0.
        /// </summary>
        public int GetHeroChipCount(int cid)
        {
            Data.Item chip = FindHeroChip(cid);
            if (chip != null)
            {
                return chip.Count;
            }

            return 0;
        }

        //registeroptype @playeritem OpSkillChip AttrType:attr_skillChip AttrType:itemCount
        public long OpSkillChip(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            // Same routing as OpHeroChip, against itemData.SkillChips.
            long ret = 0;
            if (attrType == Data.AttributeType.Count)
            {
                if (op == AttrOp.SetOp)
                {
                    SetSkillChipCount(cid, (int)param.i1);
                }
                else if (op == Data.AttrOp.GetVal)
                {
                    ret = GetSkillChipCount(cid);
                }
            }

            return ret;
        }

        public Data.Item FindSkillChip(int cid)
        {
            Data.Item chip;
            foreach (var item in itemData.SkillChips)
            {
                chip = item as Data.Item;
                if (chip.Cid == cid)
                {
                    return chip;
                }
            }
            return null;
        }
        /// <summary>
        /// Same create-and-store rule as SetHeroChipCount, but no change event is queued.
        /// </summary>
        public void SetSkillChipCount(int cid, int count)
        {
            Data.Item chip = FindSkillChip(cid);
            if (chip == null) //不存在,添加到
            {
                chip = new Data.Item();
                chip.Cid = cid;
                itemData.SkillChips.Add(chip);
            }
            chip.Count = count;
        }

        /// <summary>
        /// A missing chip reads as 0.
        /// </summary>
        public int GetSkillChipCount(int cid)
        {
            Data.Item chip = FindSkillChip(cid);
            if (chip != null)
            {
                return chip.Count;
            }

            return 0;
        }


        /// <summary>
        /// The Price case does not check op, so any operation on Price sets the price. Example:
        /// Price with GetVal still calls SetGoodsPrice and returns 0.
        /// </summary>
        public long OpGoods(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            long ret = 0;
            switch (attrType)
            {
                case Data.AttributeType.Count:
                    if (op == AttrOp.SetOp)
                    {
                        SetGoodsCount(cid, (int)param.i1);
                    }
                    else if (op == Data.AttrOp.GetVal)
                    {
                        ret = GetGoodsCount(cid);
                    }
                    break;
                case Data.AttributeType.Price:
                    SetGoodsPrice(cid, (int)param.i1);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Appends an entry with only Cid set and queues no event. Callers check FindGoods first.
        /// </summary>
        private Data.Goods AddGoods(int cid)
        {
            Data.Goods goods = new Goods();
            goods.Cid = cid;
            itemData.Goodses.Add(goods);
            return goods;
        }

        /// <summary>
        /// Scans the whole list instead of stopping at the first match. The event is raised by
        /// SetGoodsCount, not here.
        /// </summary>
        private void RemoveGoods(int cid)
        {
            Data.Goods goods;
            for (int i = 0; i < itemData.Goodses.Count; i++)
            {
                goods = itemData.Goodses[i];
                if (goods.Cid == cid)
                {
                    itemData.Goodses.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A non-positive count deletes the entry, and a positive one creates it if missing before
        /// setting it. GoodsChange is queued in both cases, even when nothing was removed.
        /// </summary>
        public void SetGoodsCount(int cid, int count)
        {
            if (count <= 0)
            {
                RemoveGoods(cid);
            }
            else
            {
                Data.Goods goods = FindGoods(cid);
                if (goods == null)
                {
                    goods = AddGoods(cid);
                }
                goods.Count = count;
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GoodsChange, 0, 0));
        }
        public int GetGoodsCount(int cid)
        {
            Data.Goods goods = FindGoods(cid);
            if (goods == null)
            {
                return 0;
            }
            return goods.Count;
        }
        /// <summary>
        /// Creates the goods entry if needed, so a price can be held for goods whose count was
        /// never set.
        /// </summary>
        private void SetGoodsPrice(int cid, int val)
        {
            Data.Goods goods = FindGoods(cid);
            if (goods == null)
            {
                goods = AddGoods(cid);
            }
            goods.Price = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GoodsChange, 0, 0));
        }

        /// <summary>
        /// Stores the value as given and queues GoodsChange.
        /// </summary>
        public void SetGoodsSpaceCount(int val)
        {
            itemData.GoodsSpaceCount = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GoodsChange, 0, 0));
        }

        /// <summary>
        /// Stores the value as given and queues BeibaoSizeChange.
        /// </summary>
        public void SetBeibaoSize(int val)
        {
            itemData.BeibaoSize = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.BeibaoSizeChange, 0, 0));
        }

        /// <summary>
        /// A null record is ignored. Records are appended without any check for a duplicate Id, and
        /// no event is queued.
        /// </summary>
        public void AddGoodsDealRecord(Data.GoodsDealRecord record)
        {
            if (record == null)
                return;
            itemData.DealRecords.Add(record);
        }
        public int GetDealRecordCount()
        {
            return itemData.DealRecords.Count;
        }
        /// <summary>
        /// index must lie in 0..GetDealRecordCount()-1.
        /// </summary>
        public Data.GoodsDealRecord GetDealRecordByIndex(int index)
        {
            return itemData.DealRecords[index];
        }
        public Data.GoodsDealRecord GetDealRecordById(long id)
        {
            Data.GoodsDealRecord record;
            foreach (var item in itemData.DealRecords)
            {
                record = item;
                if (record.Id == id)
                {
                    return record;
                }
            }
            return null;
        }
        /// <summary>
        /// Removes only the first record with this Id. The return right after Remove ends the
        /// foreach before the changed collection is enumerated again.
        /// </summary>
        public void RemoveDealRecordById(long id)
        {
            Data.GoodsDealRecord record;
            foreach (var item in itemData.DealRecords)
            {
                record = item;
                if (record.Id == id)
                {
                    itemData.DealRecords.Remove(record);
                    return;
                }
            }
        }
        public void RemoveDealAllRecord()
        {
            itemData.DealRecords.Clear();
        }

        /// <summary>
        /// Sums GoodsConfig weight times Count over all goods. Example: weight 3 with Count 4 plus
        /// weight 2 with Count 1 gives 14.
        /// </summary>
        public int GetAllGoodsWeight()
        {
            int allWeight = 0;
            GoodsConfig stemSurface = null;
            Data.Goods goods;
            foreach (var item in itemData.Goodses)
            {
                goods = item;
                stemSurface = ConfigManager.Instance.Get<GoodsConfig>(goods.Cid);
                allWeight += stemSurface.weight * goods.Count;
            }
            return allWeight;
        }


        /// <summary>
        /// Returns the first Goodses entry with this Cid, or null.
        /// </summary>
        public Data.Goods FindGoods(int cid)
        {
            Data.Goods goods;
            foreach (var item in itemData.Goodses)
            {
                goods = item;
                if (goods.Cid == cid)
                {
                    return goods;
                }
            }
            return null;
        }

        //已使用
        public int GetGoodsUseSpaceCount()
        {
            // Uses the same rounded-up slot arithmetic as UsedBeibaoSize, over Goodses. The stack
            // size comes from ItemConfig for each goods Cid, not from GoodsConfig.
            int usedSize = 0;
            ItemConfig stemSurface = null;
            Data.Goods goods;
            foreach (var item in itemData.Goodses)
            {
                goods = item;
                stemSurface = ConfigManager.Instance.Get<ItemConfig>(goods.Cid);
                if (goods.Count > 0)
                {
                    usedSize += (goods.Count - 1) / stemSurface.overlayCount + 1;
                }
            }
            return usedSize;
        }

        /// <summary>
        /// Returns the extra slots needed to add count units of cid, filling spare room in the last
        /// partial stack first. A count of 0 returns before the config lookup.
        /// </summary>
        public int NeedGoodsSpaceCount(int cid, int count)
        {
            if (count == 0)
            {
                return 0;
            }
            ItemConfig stemSurface = ConfigManager.Instance.Get<ItemConfig>(cid);
            Data.Goods goods;
            foreach (var item in itemData.Goodses)
            {
                goods = item;
                if (goods.Cid == cid)
                {
                    // y is how full the last stack is. When y is 0, the stacks are exactly full or
                    // Count is 0, so there is no spare room.
                    int y = goods.Count % stemSurface.overlayCount;
                    int overCount = y == 0 ? 0 : stemSurface.overlayCount - y;
                    if (overCount >= count)
                    {
                        return 0;
                    }
                    // Example: overlayCount 10, 23 held, adding 5: y is 3 and overCount is 7,
                    // which is at least 5, so the result is 0. Adding 12 gives (12-7-1)/10+1 = 1.
                    return (count - overCount - 1) / stemSurface.overlayCount + 1;
                }
            }
            // When none of this cid is held, the whole count needs new slots. Example: 25 with
            // overlayCount 10 gives 3.
            return (count - 1) / stemSurface.overlayCount + 1;
        }

        //================白名单补偿商店
        public long OpActivityShop(int cid, Data.AttributeType attrType, Data.AttrOp op, FuncParam param)
        {
            // For Count set, param.o1 must be an IList<long> holding an item id then a count,
            // recorded under shop cid. Count DelOp clears that shop's records. Time set takes
            // li[0] as the refresh time. ret is never changed, so the result is always 0.
            long ret = 0;
            switch (attrType)
            {
                case Data.AttributeType.Count:
                    if (op == AttrOp.SetOp)
                    {
                        IList<long> li = (IList<long>)param.o1;
                        SetBuyRecord(cid, (int)li[0], (int)li[1]);
                    }
                    if (op == Data.AttrOp.DelOp)
                    {
                        ClearBuyRecord(cid);
                    }
                    break;
                case Data.AttributeType.Time:
                    if (op == AttrOp.SetOp)
                    {
                        IList<long> li = (IList<long>)param.o1;
                        SetRefreshTime(cid, li[0]);
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns the first purchase record whose ShopId matches, or null.
        /// </summary>
        public Data.ActivityShopBuyInfo FindShop(int shopId)
        {
            Data.ActivityShopBuyInfo shop;
            foreach (var item in itemData.Acshops)
            {
                shop = item;
                if (shop.ShopId == shopId)
                {
                    return shop;
                }
            }

            return null;
        }

        /// <summary>
        /// shop.Items is a flat list of pairs: an item id at each even index, followed by its count
        /// at the next odd index. Example: with Items [7, 2, 9, 1], SetBuyRecord(s, 9, 3) checks 7
        /// at i=1, then finds 9 at i=3 and sets Items[3] to 3. An unseen id appends two entries
        /// instead.
        /// </summary>
        public void SetBuyRecord(int shopId, int itemId, int count)
        {
            Data.ActivityShopBuyInfo shop = FindShop(shopId);
            if (shop == null)
            {
                shop = new Data.ActivityShopBuyInfo();
                shop.ShopId = shopId;
                // A newly created shop record takes the current Game.gameTime as its refresh time.
                shop.RefreshTime = Game.gameTime;
                itemData.Acshops.Add(shop);
            }

            for (int i = 1; i < shop.Items.Count; i += 2)
            {
                if (shop.Items[i - 1] == itemId)
                {
                    shop.Items[i] = count;
                    return;
                }
            }

            shop.Items.Add(itemId);
            shop.Items.Add(count);
        }

        /// <summary>
        /// Clears the purchase pairs but keeps the shop and its RefreshTime. An unknown shop is
        /// ignored.
        /// </summary>
        public void ClearBuyRecord(int shopId)
        {
            var shop = FindShop(shopId);
            if (shop == null)
            {
                return;
            }

            shop.Items.Clear();
        }

        /// <summary>
        /// Unlike SetBuyRecord, this does not create a shop, so a time for an unknown shop is
        /// dropped.
        /// </summary>
        public void SetRefreshTime(int shopId, long time)
        {
            var shop = FindShop(shopId);
            if (shop == null)
            {
                return;
            }

            shop.RefreshTime = time;
        }
    }
}
