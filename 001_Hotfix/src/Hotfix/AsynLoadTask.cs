/*
 * Pooled record for one asynchronous take, holding the pool key, callback and uid. Finish runs the
 * callback and then hands the task to the manager, which unregisters and disposes it.
 */
using System;
using System.Text;
using UnityEngine;

namespace Hotfix
{
    public class AsynLoadTask : Disposer
    {
        public Action<GameObject> action;
        public System.Text.StringBuilder key = new StringBuilder();
        public long uid;
        public GameObjectPool pool;

        public override void Dispose()
        {
            if (IsDisposed) return;
            base.Dispose();
            this.action = null;
            // The builder is cleared rather than replaced because the record is reused, and
            // AddLoadInfo appends to it.
            this.key.Clear();
            this.pool = null;
            this.uid = 0;
        }

        public void Finish(GameObject go)
        {
            if (this.action != null) this.action(go);
            GameObjectPoolManager.Instance.Finish(this);
        }
    }
}
