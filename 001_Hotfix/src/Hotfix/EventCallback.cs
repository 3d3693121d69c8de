/*
 * One listener registered with EventDispatcher.Register: its event, its callback, and isRemove
 * once RemoveRegister has flagged it for the next Update. Pooled through ObjectPoolManager.
 */
using System;

namespace Hotfix
{
    public class EventCallback : Disposer
    {
        public EventIdType eventIdType;

        public Action<EventPackage> callback;

        public bool isRemove;

        public override void Dispose()
        {
            if (IsDisposed) return;
            callback = null;
            isRemove = false;
            base.Dispose();
        }
    }
}
