/*
 * One ObjectPool per Disposer type, made on the first Take of that type. Back returns an object
 * to the pool of its own type.
 */
using System;
using System.Collections.Generic;

namespace Hotfix
{
    public static class ObjectPoolManager
    {
        private static readonly Dictionary<Type, ObjectPool> pools = new Dictionary<Type, ObjectPool>();

        private static ObjectPool GetPool(Type type)
        {
            if (!pools.TryGetValue(type, out var pool))
            {
                pool = new ObjectPool(type);
                pools[type] = pool;
            }
            return pool;
        }

        public static bool IsExistPool(Type type)
        {
            return pools.ContainsKey(type);
        }

        public static bool IsSubclassOfDisposer(Type type)
        {
            return typeof(Disposer).IsAssignableFrom(type);
        }

        public static T Take<T>() where T : Disposer
        {
            return (T)GetPool(typeof(T)).Take();
        }

        public static object Take(Type type)
        {
            return GetPool(type).Take();
        }

        /// <summary>Takes from the pool of the given object's type (or of the given Type).</summary>
        public static object Take(object instanceOrType)
        {
            return Take(instanceOrType as Type ?? instanceOrType.GetType());
        }

        public static void Back(Disposer disposer)
        {
            GetPool(disposer.GetType()).Back(disposer);
        }
    }
}
