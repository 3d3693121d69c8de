/*
 * Recycles List<T> instances through the inherited queue, and counts only newly built lists toward
 * the pool's total.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class ListPool<T> : Pool
    {
        public List<T> Take()
        {
            if(cacheObj.Count > 0)
            {
                return cacheObj.Dequeue() as List<T>;
            }
            else
            {
                AddTotalCount();
                return new List<T>();
            }
        }

        public void Back(List<T> ls)
        {
            // Clearing first means every list that Take hands out again starts empty.
            ls.Clear();
            cacheObj.Enqueue(ls);
        }
    }
}
