/*
 * Base class for client game subsystems: empty lifecycle hooks, a Load that reports success, and a
 * Dispose that also passes the instance to SystemManager.Remove.
 */
using System.Collections.Generic;

namespace Hotfix
{
    public abstract class GameSystem : Disposer
    {
        public virtual void Init()
        {

        }

        public virtual void Update()
        {

        }

        public virtual void LateUpdate()
        {

        }

        public virtual void FixedUpdate()
        {

        }

        public virtual async System.Threading.Tasks.Task<bool> Load()
        {
            return true;
        }

        public override void Dispose()
        {
            // When IsDisposed is already set, this returns early so a repeated Dispose does not
            // reach SystemManager.Remove again.
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            SystemManager.Remove(this);
        }  
    }
}
