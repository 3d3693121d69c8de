/*
 * Base cache for the pools. Each pool registers itself with PoolManager when it is constructed and
 * tracks how many items it has ever created. When ClearCache runs, it sheds part of its idle queue
 * but keeps a floor that grows with the peak count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class Pool : Disposer
    {
        #region 缓存管理
        protected Queue<object> cacheObj = new Queue<object>();
        private int totalCount;
        private int maxCount;
        private int removeCount;
        private int maxCacheCount;

        public Pool()
        {
            PoolManager.Instance.Add(this);
        }

        public override void Dispose()
        {
            if (IsDisposed) return;
            base.Dispose();

            cacheObj.Clear();
            totalCount = 0;
            maxCount = 0;
            removeCount = 0;
            maxCacheCount = 0;
            PoolManager.Instance.Remove(this);
        }

        public void ClearCache()
        {
            removeCount = 0;
            // Example: a peak of 50 gives a floor of 8. With 20 idle items the excess is 12, which
            // falls in the middle band, so (int)(12*0.2)+5 = 7 items are dropped. An excess of 5
            // drops 3, and an excess of 200 drops 20.
            if (cacheObj.Count > maxCacheCount)
            {
                removeCount = cacheObj.Count - maxCacheCount;
                if (removeCount < 10)
                    removeCount = (int)(removeCount * 0.4f) + 1;
                else if (removeCount < 100)
                    removeCount = (int)(removeCount * 0.2f) + 5;
                else
                    removeCount = (int)(removeCount * 0.1f);
            }

            if (removeCount > 0)
            {
                totalCount -= removeCount;
                for (int i = 0; i < removeCount; i++)
                {
                    cacheObj.Dequeue();
                }
            }
        }

        public void AddTotalCount()
        {
            totalCount++;
            if (totalCount > maxCount)
            {
                maxCount = totalCount;
                // The floor only ever rises, because maxCount is never lowered when ClearCache
                // reduces totalCount.
                maxCacheCount = (int)(maxCount * 0.1f) + 3;
            }
        }
        #endregion
    }
}
