/*
 * Keeps one instance per GameSystem type, created on the first Get, and drives the per-frame
 * callbacks of every registered system. New and removed systems are first staged in addLs and
 * removeLs. They are merged into the iterated list ls only at the start of Update, LateUpdate or
 * FixedUpdate, so a Get or Remove made during a callback never changes the list being enumerated.
 * LoadAll awaits Load on each system already merged into ls, in list order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Base;
using Data;
using UnityEngine;
using System.Linq;
using Table;
using UI;



namespace Hotfix
{
    public class SystemManager
    {
        /// <summary>
        /// Keyed by exact runtime type, so later Get calls return the same instance.
        /// </summary>
        private static Dictionary<Type, GameSystem> dic = new Dictionary<Type, GameSystem>();
        /// <summary>
        /// The list the update loops and LoadAll walk; it lags dic until the next merge.
        /// </summary>
        private static List<GameSystem> ls = new List<GameSystem>();

        private static List<GameSystem> addLs = new List<GameSystem>();
        private static List<GameSystem> removeLs = new List<GameSystem>();

        public static T Get<T>() where T : GameSystem
        {
            Type type = typeof(T);
            GameSystem system = null;
            if (!dic.TryGetValue(type, out system))
            {
                // Activator needs a public parameterless constructor. The system is stored in dic
                // before Init runs, so a Get for the same type made inside Init returns this
                // instance.
                system = Activator.CreateInstance(type) as GameSystem;
                dic[type] = system;
                addLs.Add(system);
                system.Init();
            }

            return system as T;
        }

        /// <summary>
        /// Merges staged adds and removes, disposes every system in ls, then empties both lookups.
        /// </summary>
        public static void RemoveAll()
        {
            AddToList();
            RemoveFromList();
            foreach (var item in ls)
            {
                item.Dispose();
            }

            dic.Clear();
            ls.Clear();
        }

        public static void Remove<T>() where T : GameSystem
        {
            Type type = typeof(T);
            GameSystem system = null;
            if (dic.TryGetValue(type, out system))
            {
                dic.Remove(type);
                removeLs.Add(system);
                system.Dispose();
            }
        }

        public static void Remove(GameSystem system)
        {
            // Lookup is by the argument's runtime type, and the instance disposed is the one
            // stored in dic for that type.
            Type type = system.GetType();

            if (dic.TryGetValue(type, out system))
            {
                dic.Remove(type);
                removeLs.Add(system);
                system.Dispose();
            }
        }


        static void AddToList()
        {
            if (addLs.Count > 0)
            {
                ls.AddRange(addLs);
                addLs.Clear();
            }
        }

        static void RemoveFromList()
        {
            if (removeLs.Count > 0)
            {
                ls.RemoveAll(x => removeLs.Contains(x));
                removeLs.Clear();
            }
        }

        public static void Update()
        {
            // Adds are merged before removes. A system created by Get and removed again within one
            // frame is appended and then dropped in the same pass, so it is never updated.
            AddToList();
            RemoveFromList();
            foreach (var item in ls)
            {
                item.Update();
            }
        }

        public static void LateUpdate()
        {
            AddToList();
            RemoveFromList();
            foreach (var item in ls)
            {
                item.LateUpdate();
            }
        }

        public static void FixedUpdate()
        {
            AddToList();
            RemoveFromList();
            foreach (var item in ls)
            {
                item.FixedUpdate();
            }
        }

        public static async Task<bool> LoadAll()
        {
            foreach (var item in ls)
            {
                // Stops at the first system whose Load returns false, leaving later systems
                // unloaded.
                if (!await item.Load())
                {
                    Debug.LogError($"{item.GetType().Name}Load Fail!");
                    return false;
                }
            }
            return true;
        }

    }
}
