/*
 * Hands out reusable Disposer objects of one type. Take reuses a queued object or creates a new
 * one, resets its flags, and runs the matching Init overload if the object implements it. Back
 * disposes the object without re-entering the pool and queues it for the next Take.
 */
using System;
using UnityEngine;

namespace Hotfix
{
    public class ObjectPool : Pool
    {
        private Type createTyep;

        public ObjectPool(Type createTyep)
        {
            this.createTyep = createTyep;
        }

        private object TakeObj()
        {
            object obj = null;
            if (cacheObj.Count > 0)
                obj = cacheObj.Dequeue();
            else
            {
                // createTyep needs a public parameterless constructor for this call.
                obj = Activator.CreateInstance(createTyep);
                AddTotalCount();
            }

            (obj as Disposer).IsDisposed = false;
            (obj as Disposer).IsBackPool = true;
            return obj;
        }

        public object Take()
        {
            object target = TakeObj();
            Initer initer = target as Initer;
            if (initer != null)
            {
                initer.Init();
            }
            return target;
        }

        public object Take<T1>(T1 t1)
        {
            object target = TakeObj();
            // The type arguments decide which Initer interface is tested, so an object that
            // implements a different arity comes back without Init being run.
            Initer<T1> initer = target as Initer<T1>;
            if (initer != null)
            {
                initer.Init(t1);
            }
            return target;
        }

        public object Take<T1, T2>(T1 t1, T2 t2)
        {
            object target = TakeObj();
            Initer<T1, T2> initer = target as Initer<T1, T2>;
            if (initer != null)
            {
                initer.Init(t1, t2);
            }
            return target;
        }

        public object Take<T1, T2, T3>(T1 t1, T2 t2, T3 t3)
        {
            object target = TakeObj();
            Initer<T1, T2, T3> initer = target as Initer<T1, T2, T3>;
            if (initer != null)
            {
                initer.Init(t1, t2, t3);
            }
            return target;
        }


        public void Back(Disposer disposer)
        {
            // Clearing IsBackPool first keeps Dispose from calling ObjectPoolManager.Back again
            // while the object is already being returned.
            disposer.IsBackPool = false;
            if (!disposer.IsDisposed)
                disposer.Dispose();
            cacheObj.Enqueue(disposer);
        }

    }
}
