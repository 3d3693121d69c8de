/*
 * Keeps one GameObjectPool per path+name key and throttles asynchronous takes. A request on a pool
 * with cached objects is served at once. Otherwise it starts within the per-frame budgets, or at
 * Immediately priority, or it waits in a queue chosen by LoadLevel. LateUpdate must be driven
 * every frame. It drains the queues and drops tasks that have been cancelled. A task stays in dic
 * from AsynTake until Finish or RemoveAsynTask, and the returned uid is its cancellation handle.
 */
using Data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class GameObjectPoolManager
    {
        /// <summary>
        /// Created in the constructor and kept across scene loads with DontDestroyOnLoad.
        /// </summary>
        public GameObject gameObject; //空对象(池管理者)
        private static GameObjectPoolManager instance;
        /// <summary>
        /// The key is path + name joined with no separator, so "a/" + "b" and "a" + "/b" share one
        /// pool.
        /// </summary>
        private Dictionary<string, GameObjectPool> poolDic = new Dictionary<string, GameObjectPool>();
        //异步加载队列
        private Queue<AsynLoadTask>[] queues = new Queue<AsynLoadTask>[3];
        /// <summary>
        /// Both counters are reset at the end of every LateUpdate, so each limit of 3 applies per
        /// frame. Direct AsynTake calls and queue drains count toward the same budget.
        /// </summary>
        private int instanceCount = 0; 
        private int instanceCountLimit = 3; //实例化数量限制
        private int loadCount = 0;
        private int loadCountLimit = 3;     //加载数量限制
        //异步任务
        private Dictionary<long, AsynLoadTask> dic = new Dictionary<long, AsynLoadTask>();
        //唯一索引
        private long index = 0;
        //间隔时间
        private float decTime = 0;

        public static GameObjectPoolManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObjectPoolManager();
                }
                return instance;
            }
        }
        public GameObjectPoolManager() 
        {
            gameObject = new GameObject("PoolManager");
            for (int i = 0; i < queues.Length; i++)
            {
                queues[i] = new Queue<AsynLoadTask>();
            }
            GameObject.DontDestroyOnLoad(gameObject);
        }
        /// <summary>
        /// Clears each pool, forgets all pools, then drops every pending task.
        /// </summary>
        public void Clear()
        {
            foreach (var item in poolDic)
            {
                item.Value.Clear();
            }
            poolDic.Clear();
            ClearTask();
        }
        /// <summary>
        /// Only queued tasks are disposed here. Tasks already handed to a pool just lose their dic
        /// entry, so RemoveAsynTask can no longer cancel them.
        /// </summary>
        public void ClearTask()
        {
            for(int i = 0; i < queues.Length; i++)
            {
                while (queues[i].Count > 0)
                {
                    queues[i].Dequeue().Dispose();
                }
            }
            dic.Clear();
        }
        /// <summary>
        /// 清理缓冲池
        /// </summary>
        /// <param name="isIncludeTask">是否需要连异步任务一起清除</param>
        public void ClearCache(bool isIncludeTask)
        {
            foreach (var item in poolDic)
            {
                item.Value.ClearCache(isIncludeTask);
            }
            // With false, queued tasks survive and will still be drained by LateUpdate.
            if (isIncludeTask)
            {
                ClearTask();
            }
        }
        private long GetUid() => ++index;
        public void LateUpdate()
        {
            // At 60 fps the delta is about 0.016 s. After three frames the total is 0.048 s, and
            // after four it is 0.064 s, which passes 0.05. So the queues drain about every fourth
            // frame.
            decTime += Time.deltaTime;
            if (decTime > 0.05f)
            {
                decTime = 0;
                Queue<AsynLoadTask> queue = null;
                AsynLoadTask task = null;
                for (int i = 0; i < queues.Length; i++)
                {
                    queue = queues[i];
                    // The loop stops as soon as either budget reaches 3, even for tasks that would
                    // need only the other one. Later queues fail the same test, and the remaining
                    // tasks wait for a later pass.
                    while (queue.Count > 0 && instanceCount < instanceCountLimit && loadCount < loadCountLimit)
                    {
                        task = queue.Dequeue();
                        if (dic.ContainsKey(task.uid))
                        {
                            AsynTake(task);
                            continue;
                        }
                        // Reached for tasks cancelled with RemoveAsynTask or dropped by ClearTask
                        // while queued.
                        task.Dispose();
                    }
                }
            }
            instanceCount = 0;
            loadCount = 0;
        }

        /// <summary>
        /// An existing pool costs one instantiation. A missing pool costs one load and is
        /// registered before the take, so later requests for the same key find it.
        /// </summary>
        private void AsynTake(AsynLoadTask task)
        {
            GameObjectPool pool = null;
            string path = task.key.ToString();
            if (poolDic.TryGetValue(path, out pool))
            {
                instanceCount++;
                pool.AsynTake(task);
            }
            else
            {
                loadCount++;
                pool = new GameObjectPool(ref path);
                poolDic.Add(path, pool);
                pool.AsynTake(task);
            }
        }
        /// <summary>
        /// 移除异步任务
        /// </summary>
        /// <param name="uid"></param>
        public void RemoveAsynTask(long uid)
        {
            AsynLoadTask task = null;
            if (dic.TryGetValue(uid, out task))
            {
                task.action = null;
                if (task.pool != null)
                    task.pool.Remove(task);
                dic.Remove(uid);
            }
        }
        /// <summary>
        /// Called from AsynLoadTask.Finish after the callback has run. The task is disposed here,
        /// so it must not be used afterwards.
        /// </summary>
        public void Finish(AsynLoadTask info)
        {
            dic.Remove(info.uid);
            info.Dispose();
        }

        private AsynLoadTask AddLoadInfo(ref string key, Action<GameObject> action)
        {
            AsynLoadTask info = ObjectPoolManager.Take<AsynLoadTask>();
            info.key.Append(key);
            info.action = action;
            info.uid = GetUid();
            // The task is registered before queueing, so the uid can be cancelled as soon as it is
            // returned.
            dic[info.uid] = info;
            return info;
        }
        private void AddQueue(AsynLoadTask info, LoadLevel loadLevel)
        {
            queues[(int)loadLevel].Enqueue(info);
        }

        /// <summary>
        /// A pool with a cached object serves it without using any budget. An existing empty pool
        /// instantiates within budget or queues. A missing pool is created only at Immediately;
        /// otherwise it is created later in LateUpdate. Immediately skips the limits but still
        /// raises the counters, which then count against other requests this frame.
        /// </summary>
        public long AsynTake(string path, string name, Action<GameObject> action, LoadLevel loadLevel = LoadLevel.Mid)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            string path0 = path + name;
            AsynLoadTask info = AddLoadInfo(ref path0, action);
            GameObjectPool pool = null;
            long uid = info.uid;
            if (poolDic.TryGetValue(path0, out pool))
            {
                if (pool.CurCount > 0)
                {
                    pool.AsynTake(info);
                    return uid;
                }
                //缓冲池数量为0,实例化相同的物体必须排队
                if (instanceCount < instanceCountLimit || loadLevel == LoadLevel.Immediately)
                {
                    instanceCount++;
                    pool.AsynTake(info);
                }
                else
                {
                    AddQueue(info, loadLevel);
                }
            }
            else
            {
                if (loadLevel == LoadLevel.Immediately)
                {
                    //立即加载只进入
                    loadCount++;
                    pool = new GameObjectPool(ref path0);
                    poolDic.Add(path0, pool);
                    pool.AsynTake(info);
                }
                else
                {
                    AddQueue(info, loadLevel);
                }
            }
            return uid;
        }
        /// <summary>
        /// 返回池
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        public void Back(string path, string name, GameObject obj)
        {
            if (string.IsNullOrEmpty(name)) return;
            if (obj == null) return;
            GameObjectPool pool = null;
            string path0 = path + name;
            if (poolDic.TryGetValue(path0, out pool))
            {
                pool.Back(obj);
            }
        }

        /// <summary>
        /// 提取游戏物体
        /// path point name
        /// Path/Point/name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public GameObject Take(string path, string name)
        {
            GameObject obj = null;
            GameObjectPool pool = null;
            string path0 = path + name;
            if (poolDic.TryGetValue(path0, out pool))
            {
                obj = pool.Take();
            }
            else
            {
                pool = new GameObjectPool(ref path0);
                poolDic.Add(path0, pool);
                obj = pool.Take();
            }
            return obj;
        }
        /// <summary>
        /// 提前创建游戏物体池
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <param name="initCount"></param>
        public void CreatePool(string path, string name, int initCount)
        {
            GameObjectPool pool = null;
            string path0 = path + name;
            if (poolDic.TryGetValue(path0, out pool))
            {
                // Tops the pool up to initCount. A CurCount of 2 with an initCount of 5 gives
                // AddGo(3), and a CurCount of 6 gives AddGo(0).
                int count = pool.CurCount < initCount ? initCount - pool.CurCount : 0;
                pool.AddGo(count);
            }
            else
            {
                pool = new GameObjectPool(ref path0);
                pool.Init(initCount);
                poolDic.Add(path0, pool);
            }
        }
        /// <summary>
        /// 异步创建物体池
        /// </summary>
        /// <param name="initCount"></param>
        /// <param name="finishCallBall"></param>
        public void AsynCreatePool(string path, string name, int initCount, Action finishCallBall)
        {
            GameObjectPool pool = null;
            string path0 = path + name;
            if (poolDic.TryGetValue(path0, out pool))
            {
                int count = pool.CurCount < initCount ? initCount - pool.CurCount : 0;
                pool.AddGo(count);
                if (finishCallBall != null) finishCallBall();
            }
            else
            {
                pool = new GameObjectPool(ref path0);
                pool.InitAsyn(initCount, finishCallBall);
                poolDic.Add(path0, pool);
            }
        }


    }
}
