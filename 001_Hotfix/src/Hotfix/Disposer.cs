/*
 * Base for poolable objects: Dispose runs only once, marks the object disposed, and hands it to
 * ObjectPoolManager only when IsBackPool is set.
 */
using UnityEngine;

namespace Hotfix
{
    public abstract class Disposer
    {
        public bool IsBackPool;

        public bool IsDisposed;

        public virtual void Dispose()
        {
            if (IsDisposed) return;

            IsDisposed = true;
            if (IsBackPool)
                ObjectPoolManager.Back(this);
        }
    }
}
