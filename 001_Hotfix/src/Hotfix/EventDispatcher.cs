/*
 * Routes game events to two kinds of handler. The first kind is IEvent objects that Load builds
 * from types carrying EventAttribute, indexed by event type; the second is callbacks added and
 * removed at runtime. Run calls both kinds at once. DelayRun instead queues a pooled EventPackage2
 * that Update replays on its next call, so delayed events only fire if Update is called every
 * frame. Removal is deferred: RemoveRegister only flags a callback, Run skips flagged ones, and
 * Update takes them out of the lists and disposes them, so the lists do not change while Run is
 * iterating them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Hotfix
{
    public class EventDispatcher
    {
        /// <summary>
        /// Indexed by (int)EventIdType with 46 slots, so every event type value must be below 46.
        /// The array is null until Load runs, so Load must come before any Run.
        /// </summary>
        private List<IEvent>[] allEvents;

        //记录动态监听和移除情况.
        private List<EventPackage2> packages = new List<EventPackage2>();//存放收到的事件.
        /// <summary>
        /// Update swaps this with packages, so events queued while a batch runs land in the other
        /// list and wait for the following Update.
        /// </summary>
        private List<EventPackage2> cache = new List<EventPackage2>();
        private Dictionary<EventIdType, List<EventCallback>> dic = new Dictionary<EventIdType, List<EventCallback>>();//key:eventType
        private List<EventCallback> removeList = new List<EventCallback>();  //Update时，需要删除的监听事件.


        private static EventDispatcher instance;

        public static EventDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventDispatcher();
                }
                return instance;
            }
        }

        public void Update()
        {
            // Deferred removals are applied first, so callbacks removed since the last Update are
            // gone before queued events run.
            if (removeList.Count > 0)
            {
                foreach (var item in this.removeList)
                {
                    this.RemoveRegister(item);
                    item.Dispose();
                }
                this.removeList.Clear();
            }

            if(this.packages.Count > 0)
            {
                var t = packages;
                packages = cache;
                cache = t;

                for (int i = 0; i < this.cache.Count; i++)
                {
                    // Each package is disposed after its event runs, which clears its object
                    // parameters before the package goes back to the pool.
                    this.Run(this.cache[i].eventPackage);
                    this.cache[i].Dispose();
                }

                this.cache.Clear();
            }
        }

        /// <summary>
        /// Null callbacks are ignored. Registering the same delegate twice adds two pooled entries,
        /// and the callback then runs twice per event.
        /// </summary>
        public void Register(EventIdType eventIdType, Action<EventPackage> callback)
        {
            if (callback == null)
            {
                return;
            }

            List<EventCallback> list = null;
            if (!this.dic.TryGetValue(eventIdType, out list))
            {
                list = new List<EventCallback>();
                this.dic[eventIdType] = list;
            }

            var item = ObjectPoolManager.Take<EventCallback>();
            item.callback = callback;
            item.eventIdType = eventIdType;

            list.Add(item);
        }

        public void RemoveRegister(EventIdType eventIdType, Action<EventPackage> callback)
        {
            List<EventCallback> list = null;
            if (!this.dic.TryGetValue(eventIdType, out list))
            {
                return;
            }

            // Every entry holding the delegate is flagged, and isRemove keeps an entry from being
            // queued for removal twice.
            foreach (var item in list)
            {
                if (item.callback == callback)
                {
                    if (!item.isRemove)
                    {
                        item.isRemove = true;
                        this.removeList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Only Update calls this, and the caller disposes the entry afterwards.
        /// </summary>
        private void RemoveRegister(EventCallback eventCallback)
        {

            List<EventCallback> list = null;
            if (!this.dic.TryGetValue(eventCallback.eventIdType, out list))
            {
                return;
            }
            list.Remove(eventCallback);
        }

        /// <summary>
        /// Creates one instance per attributed type, which needs a parameterless constructor for
        /// Activator.CreateInstance. A type with several attributes shares that instance across
        /// slots, and Contains stops it entering one slot twice. Calling Load again discards all
        /// earlier handlers.
        /// </summary>
        public void Load(List<Type> types)
        {
            allEvents = new List<IEvent>[46];
            foreach (var item in types)
            {
                object[] objects = item.GetCustomAttributes(typeof(EventAttribute), false);
                if (objects == null || objects.Length == 0)
                {
                    continue;
                }

                IEvent evt = Activator.CreateInstance(item) as IEvent;
                if (evt == null)
                {
                    Debug.Log(item.Name + " 应该继承 IEvent接口才能进行事件监听。");
                    continue;
                }

                List<IEvent> list = null;
                EventAttribute eventAttribute;
                int length = objects.Length;
                for (int i = 0; i < length; i++)
                {
                    eventAttribute = (EventAttribute)objects[i];
                    list = allEvents[(int)eventAttribute.eventType];
                    if (list == null)
                    {
                        list = new List<IEvent>();
                        allEvents[(int)eventAttribute.eventType] = list;
                    }

                    if (!list.Contains(evt))
                        list.Add(evt);
                }
            }
        }

        //立即执行.
        public void Run(EventPackage eventPackage)
        {
            if (allEvents[(int)eventPackage.eventType] != null)
            {
                // One try covers the whole list, so an exception logs and skips the remaining
                // IEvent handlers for this event. The dynamic callbacks below still run, outside
                // any try.
                try
                {
                    List<IEvent> list = allEvents[(int)eventPackage.eventType];
                    for (int i = 0; i < list.Count; i++)
                    {
                        list[i].Run(eventPackage);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.ToString());
                }
            }

            List<EventCallback> list2 = null;

            //call dynamic function
            if (!this.dic.TryGetValue(eventPackage.eventType, out list2))
            {
                return;
            }

            for (int i = 0, count = list2.Count; i < count; i++)
            {
                var item = list2[i];
                if (item.isRemove)
                {
                    continue;
                }
                item.callback(eventPackage);
            }
        }

        //下一帧执行.需搭配update一起使用.
        public void DelayRun(EventPackage eventPackage, bool isMerge = false)
        {
            // With isMerge, an event is dropped if one of the same type is already queued, so only
            // the first one's parameters are kept. For example, three merged events of one type in
            // a frame run once.
            if (isMerge)
            {
                for (int i = 0; i < packages.Count; i++)
                {
                    if (packages[i].eventPackage.eventType == eventPackage.eventType)
                    {
                        return;
                    }
                }
            }

            var package = ObjectPoolManager.Take<EventPackage2>();
            package.eventPackage = eventPackage;
            this.packages.Add(package);
        }
    }

    public struct EventPackage
    {
        public EventIdType eventType;
        public long param1;
        public long param2;
        public object param3;
        public object param4;

        public EventPackage(EventIdType eventType, long param1 = 0, long param2 = 0, object param3 = null, object param4 = null)
        {
            this.eventType = eventType;
            this.param1 = param1;
            this.param2 = param2;
            this.param3 = param3;
            this.param4 = param4;
        }
    }

    /// <summary>
    /// 延迟一帧处理消息，存放在EventDispatcher中.
    /// </summary>
    public class EventPackage2 : Disposer
    {
        public EventPackage eventPackage;

        //EventPackage是结构体，在清空时，需要清空param3,和 param4引用.
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            base.Dispose();
            this.eventPackage.param3 = null;
            this.eventPackage.param4 = null;
        }
    }
}
