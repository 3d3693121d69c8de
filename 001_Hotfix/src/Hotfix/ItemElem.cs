/*
 * Base for pooled list items. Init binds the element to its GameObject, the ReferenceCollector on
 * it, the owning pool and an index that ItemPool.FindByIndex searches on, and lets subclasses that
 * implement IReferenceCollector look up their widgets. Dispose runs Clear and ClearData, then
 * drops every reference; ItemPool calls Dispose when it returns an element and only Clear when it
 * parks one.
 */
using Data;
using Hotfix.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{

    public class ItemElem : Disposer
    {
        public GameObject obj;
        public ReferenceCollector rc;
        public object itemPool;
        public long index;

        public enum Index
        {
            Sort_Power = 91,
            Sort_KIllSoldier = 92,
            Sort_Help2Troops = 93,
            Sort_Level = 94,
        }

        public virtual void Init(GameObject obj, object itemPool, long index = 0)
        {
            this.obj = obj;
            this.index = index;
            rc = obj.GetComponent<ReferenceCollector>();
            this.itemPool = itemPool;
            
            var rf = this as IReferenceCollector;
            if (rf != null)
                rf.InitData(rc);
        }

        public virtual void Update()
        {
        }

        public virtual void Clear()
        {
        }

        public override void Dispose()
        {
            // A second Dispose returns here, so Clear and ClearData run once.
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            // Clear and ClearData run while obj and rc are still set, so subclasses can still
            // reach their widgets.
            Clear();
            var rf = this as IReferenceCollector;
            if (rf != null)
                rf.ClearData();

            obj = null;
            rc = null;
            itemPool = null;
            index = 0;
        }

        public virtual void SetSelect()
        {
        }

        public virtual void CancleSelect()
        {
        }
    }
}
