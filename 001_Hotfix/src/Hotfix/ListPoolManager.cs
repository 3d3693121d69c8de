/*
 * Keeps one ListPool for each element type, created on the first Take for that type, so callers
 * borrow and return lists through static calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class ListPoolManager
    {
        public static Dictionary<Type, Pool> dic = new Dictionary<Type, Pool>();

        public static List<T> Take<T>()
        {
            Pool pool = null;
            Type tp = typeof(T);

            if (!dic.TryGetValue(tp, out pool))
            {
                pool = new ListPool<T>();
                dic[tp] = pool;
            }

            return (pool as ListPool<T>).Take();
        }

        public static void Back<T>(List<T> ls)
        {
            Pool pool = null;
            Type tp = typeof(T);
            // If no list of this element type was ever taken, there is no pool, and the list is
            // simply dropped.
            if (dic.TryGetValue(tp, out pool))
            {
                (pool as ListPool<T>).Back(ls);
            }
        }
    }
}
