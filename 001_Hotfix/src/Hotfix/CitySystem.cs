/*
 * Keeps the client's city goods state in two lists keyed by an int cid: goods with their current
 * count, and purchase records with a bought count and a price level. Lookups scan a list and
 * return the first match. Each setter finds the entry for a cid or creates one from
 * ObjectPoolManager, so a cid gets one entry as long as entries are added only through these
 * setters. ClearAllGoods disposes every entry in both lists and empties them.
 */
using Data;
using System.Collections.Generic;

namespace Hotfix
{
    public class CitySystem
    {
        public long refreshTime;
        /// <summary>
        /// Entries come from ObjectPoolManager in AddGoods and are disposed in ClearAllGoods.
        /// </summary>
        public List<CityGoods> goodses = new List<CityGoods>();
        public List<GoodsBuyRecord> records = new List<GoodsBuyRecord>();
        public void ClearAllGoods()
        {
            // Each entry is disposed before the list is cleared, because Clear alone would drop
            // the references without disposing them.
            using (var enumerator = this.goodses.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CityGoods current = enumerator.Current;
                    current.Dispose();
                }
            }
            this.goodses.Clear();
            using (var enumerator2 = this.records.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    GoodsBuyRecord current2 = enumerator2.Current;
                    current2.Dispose();
                }
            }
            this.records.Clear();
        }
        /// <summary>
        /// Scans in list order and returns the first entry whose Cid matches, or null when none
        /// does.
        /// </summary>
        public CityGoods FindGoods(int cid)
        {
            using (var enumerator = this.goodses.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CityGoods current = enumerator.Current;
                    if (current.Cid == cid)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        public bool IsOutputGoods(int cid)
        {
            CityGoods cityGoods = this.FindGoods(cid);
            return cityGoods != null;
        }
        /// <summary>
        /// Called only after FindGoods has missed, which keeps one goods entry per cid.
        /// </summary>
        private CityGoods AddGoods(int cid)
        {
            CityGoods cityGoods = ObjectPoolManager.Take<CityGoods>();
            cityGoods.Cid = cid;
            this.goodses.Add(cityGoods);
            return cityGoods;
        }
        public GoodsBuyRecord FindBuyRecord(int cid)
        {
            using (var enumerator = this.records.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GoodsBuyRecord current = enumerator.Current;
                    if (current.Cid == cid)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// For example, SetGoodsCount(5, 3) on an empty list adds an entry with Cid 5 and CurCount
        /// 3, and a later SetGoodsCount(5, 7) updates that same entry. CityGoodsChange is then
        /// posted through EventDispatcher.DelayRun.
        /// </summary>
        public void SetGoodsCount(int cid, int count)
        {
            CityGoods cityGoods = this.FindGoods(cid);
            if (cityGoods == null)
            {
                cityGoods = this.AddGoods(cid);
            }
            cityGoods.CurCount = count;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.CityGoodsChange, 0L, 0L, null, null), true);
        }
        private GoodsBuyRecord AddBuyRecord(int cid)
        {
            GoodsBuyRecord goodsBuyRecord = ObjectPoolManager.Take<GoodsBuyRecord>();
            goodsBuyRecord.Cid = cid;
            this.records.Add(goodsBuyRecord);
            return goodsBuyRecord;
        }
        /// <summary>
        /// Shares the record for a cid with SetGoodsBuyPricelv, and whichever setter runs first
        /// creates it. Unlike that setter, this one dispatches no event.
        /// </summary>
        public void SetGoodsBuyCount(int cid, int count)
        {
            GoodsBuyRecord goodsBuyRecord = this.FindBuyRecord(cid);
            if (goodsBuyRecord == null)
            {
                goodsBuyRecord = this.AddBuyRecord(cid);
            }
            goodsBuyRecord.Count = count;
        }
        public void SetGoodsBuyPricelv(int cid, int priceLv)
        {
            GoodsBuyRecord goodsBuyRecord = this.FindBuyRecord(cid);
            if (goodsBuyRecord == null)
            {
                goodsBuyRecord = this.AddBuyRecord(cid);
            }
            goodsBuyRecord.PriceLv = priceLv;
            // This event is posted only on a price level change, not on a count change.
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GoodsChange, 0L, 0L, null, null), true);
        }
    }
}
