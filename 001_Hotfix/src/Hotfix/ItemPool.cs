/*
 * Generic pool of UI list items of type T. Take first reuses an element parked by Reset or
 * ResetAll in caches. Otherwise it creates one through ObjectPoolManager and gets its GameObject
 * either from GameObjectPoolManager by path and prefabName, when no prefab was given, or from a
 * local queue of inactive clones of the prefab. Every taken element is activated and tracked in
 * elems. Reset keeps an element bound to its GameObject for quick reuse, while Back and BackAll
 * hand the GameObject back to where it came from and dispose the element. Subclasses set
 * prefabName in their constructor, before the first Take.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class ItemPool<T> where T : ItemElem, new()
    {
        public Transform parent;
        public string prefabName;
        public string path;
        /// <summary>
        /// The pool only stores and clears these callbacks; it does not call them itself.
        /// </summary>
        public Action<ItemElem> ac1;
        public Action<ItemElem> ac2;
        private GameObject prefab;


        public virtual void Dispose()
        {
            // BackAll also returns parked elements, so after Dispose no element is left in either
            // collection.
            BackAll();
            parent = null;
            ac1 = null;
            ac2 = null;
            prefab = null;
        }

        /// <summary>
        /// Elements currently taken; caches holds elements parked by Reset that still own their
        /// GameObject and index.
        /// </summary>
        public List<ItemElem> elems = new List<ItemElem>();
        public Queue<ItemElem> caches = new Queue<ItemElem>();

        /// <summary>
        /// Inactive clones of the prefab, used only when a prefab was supplied.
        /// </summary>
        private Queue<GameObject> objs = new Queue<GameObject>();

        public ItemPool(Transform parent, Action<ItemElem> ac1 = null, Action<ItemElem> ac2 = null,
            GameObject prefab = null)
        {
            this.parent = parent;
            path = "Prefab/UI_ab_sg/";
            this.ac1 = ac1;
            this.ac2 = ac2;
            SetPrefab(prefab);
        }

        public void SetPrefab(GameObject prefab)
        {
            this.prefab = prefab;
            // The template is deactivated so it stays hidden; Instantiate copies that inactive
            // state to clones until Take activates them.
            if (this.prefab != null && this.prefab.activeSelf)
            {
                this.prefab.SetActive(false);
            }
        }

        public T Take()
        {
            T e = default(T);
            if (caches.Count > 0)
            {
                // A parked element keeps its obj and old index, so Init is not called again.
                e = caches.Dequeue() as T;
            }
            else
            {
                e = ObjectPoolManager.Take<T>();
                GameObject go = null;
                if (prefab == null)
                {
                    go = GameObjectPoolManager.Instance.Take(path, prefabName);
                    go.transform.SetParent(parent);
                    go.ResetUI();
                }
                else
                {
                    if (objs.Count > 0)
                    {
                        go = objs.Dequeue();
                    }
                    else
                    {
                        go = GameObject.Instantiate(prefab, parent);
                    }
                }

                // Elements created here get index 0 unless the caller sets one afterwards.
                e.Init(go, this);
            }

            e.obj.SetActive(true);
            elems.Add(e);
            return e;
        }

        public void Back(ItemElem elem)
        {
            // Remove returns false for null, already returned or parked elements, so those are
            // ignored.
            if (elem != null && elems.Remove(elem))
            {
                if (prefab == null)
                {
                    GameObjectPoolManager.Instance.Back(path, prefabName, elem.obj);
                }
                else
                {
                    elem.obj.SetActive(false);
                    objs.Enqueue(elem.obj);
                }

                // Dispose clears obj, so the GameObject has to be handed back first.
                elem.Dispose();
            }
        }

        public void Back(long index)
        {
            Back(FindByIndex(index));
        }

        /// <summary>
        /// Linear scan of the taken elements only; the first match wins and parked elements are
        /// never found. Many elements share the default index 0, so index 0 returns the earliest
        /// taken one.
        /// </summary>
        public T FindByIndex(long index)
        {
            foreach (var elem in elems)
            {
                if (elem.index == index)
                {
                    return elem as T;
                }
            }

            return default(T);
        }

        public void BackAll()
        {
            // Parked elements are merged in first so their GameObjects are returned and they are
            // disposed too.
            if (caches.Count > 0)
            {
                elems.AddRange(caches);
                caches.Clear();
            }

            foreach (var elem in elems)
            {
                if (prefab == null)
                {
                    GameObjectPoolManager.Instance.Back(path, prefabName, elem.obj);
                }
                else
                {
                    elem.obj.SetActive(false);
                    objs.Enqueue(elem.obj);
                }

                elem.Dispose();
            }

            elems.Clear();
        }

        public void Reset(long index)
        {
            Reset(FindByIndex(index));
        }

        /// <summary>
        /// Unlike Back, the element survives with its GameObject hidden and is handed out again by
        /// a later Take.
        /// </summary>
        public void Reset(ItemElem elem)
        {
            if (elem != null && elems.Remove(elem))
            {
                elem.obj.SetActive(false);
                caches.Enqueue(elem);
                elem.Clear();
            }
        }

        /// <summary>
        /// Parks every taken element in order; for example, after ResetAll on 3 elements, 5 Takes
        /// reuse those 3 first and then create 2 new ones.
        /// </summary>
        public void ResetAll()
        {
            foreach (var elem in elems)
            {
                elem.obj.SetActive(false);
                caches.Enqueue(elem);
                elem.Clear();
            }

            elems.Clear();
        }
    }
}
