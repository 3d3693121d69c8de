/*
 * Lazily created singleton that holds every live Pool. ClearPool trims each pool's idle queue and
 * then forces a garbage collection, so the dropped items can be reclaimed.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Threading.Tasks;

namespace Hotfix
{
    public class PoolManager
    {
        private List<Pool> poolList = new List<Pool>();
        private static PoolManager instance;
        public static PoolManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PoolManager();
                }
                return instance;
            }
        }

        private PoolManager()
        {
        }

        private async void Clear()
        {
            // Loops until the singleton reference is cleared, waiting 60000 ms (one minute)
            // between passes.
            while (instance != null)
            {
                await Task.Delay(60000);
                ClearPool();
            }
        } 

        public void ClearPool()
        {
            foreach (Pool pool in poolList)
            {
                pool.ClearCache();
            }
            System.GC.Collect();
        }

        public void Add(Pool pool)
        {
            poolList.Add(pool);
        }

        public void Remove(Pool pool)
        {
            // Pool.Dispose calls this, so disposed pools are skipped by later trims.
            poolList.Remove(pool);
        }
    }
}
