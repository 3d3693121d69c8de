/*
 * The pool of one prefab, loaded through BundleManager from its path ("Prefab/Units_ab_sg/" plus
 * the name). Take hands out a cached copy or a new one, active, into the scene; Back deactivates a copy under the
 * pool manager and caches it. An asynchronous take is served on a later frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class GameObjectPool
    {
        private readonly string path;
        private GameObject prefab;
        private readonly Queue<GameObject> cache = new Queue<GameObject>();
        private readonly List<AsynLoadTask> tasks = new List<AsynLoadTask>();

        public GameObjectPool(ref string path)
        {
            this.path = path;
        }

        public int CurCount => cache.Count;

        /// <summary>
        /// Loads the prefab on first need and keeps it; if the load yields nothing, an empty object
        /// named by the path is made instead. New copies sit inactive under the pool manager, just
        /// as cached ones do.
        /// </summary>
        private GameObject Create()
        {
            if (prefab == null)
            {
                prefab = BundleManager.Instance.LoadAsset<GameObject>(path + ".prefab");
            }
            GameObject go = prefab == null ? new GameObject(path) : UnityEngine.Object.Instantiate(prefab);
            go.transform.SetParent(GameObjectPoolManager.Instance.gameObject.transform, false);
            go.SetActive(false);
            return go;
        }

        public void Init(int count)
        {
            AddGo(count);
        }

        /// <summary>
        /// Despite its name, this builds all copies at once and then invokes finishCallBack before
        /// returning.
        /// </summary>
        public void InitAsyn(int count, Action finishCallBack)
        {
            AddGo(count);
            finishCallBack?.Invoke();
        }

        public void AddGo(int count)
        {
            for (int i = 0; i < count; i++)
            {
                cache.Enqueue(Create());
            }
        }

        public GameObject Take()
        {
            GameObject go = cache.Count > 0 ? cache.Dequeue() : Create();
            // Setting a null parent places the copy at the scene root.
            go.transform.SetParent(null, false);
            go.SetActive(true);
            return go;
        }

        /// <summary>
        /// The copy is handed out on a later frame only if the task is still listed. A Remove or a
        /// ClearCache(true) in between makes tasks.Remove return false, and Finish is then never
        /// called.
        /// </summary>
        public async void AsynTake(AsynLoadTask task)
        {
            task.pool = this;
            tasks.Add(task);
            await System.Threading.Tasks.Task.Yield();
            if (tasks.Remove(task))
            {
                task.Finish(Take());
            }
        }

        public void Remove(AsynLoadTask task)
        {
            tasks.Remove(task);
        }

        /// <summary>
        /// Nothing checks for duplicates: a copy given back twice is queued twice and could be
        /// taken by two users.
        /// </summary>
        public void Back(GameObject go)
        {
            go.SetActive(false);
            go.transform.SetParent(GameObjectPoolManager.Instance.gameObject.transform, false);
            cache.Enqueue(go);
        }

        /// <summary>
        /// Destroys only the cached copies; copies that were taken and not given back are
        /// untouched.
        /// </summary>
        public void ClearCache(bool isIncludeTask)
        {
            while (cache.Count > 0)
            {
                UnityEngine.Object.Destroy(cache.Dequeue());
            }
            if (isIncludeTask)
            {
                tasks.Clear();
            }
        }

        /// <summary>
        /// Dropping the prefab makes the next Create load it again.
        /// </summary>
        public void Clear()
        {
            ClearCache(true);
            prefab = null;
        }
    }
}
