// Stand-in for Unity's player loop: keeps the live objects, calls the MonoBehaviour messages
// (Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/OnDisable/OnDestroy), runs coroutines,
// Invoke timers, destroys at frame end, and runs work posted from other threads (async
// continuations, network packets) on the loop's thread, as Unity's synchronization context does.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public static Thread MainThread { get; private set; }

        class Timer { public float at; public float repeat; public Action action; public MonoBehaviour owner; public string name; }

        sealed class FrameContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == MainThread) d(state);
                else { var done = new ManualResetEventSlim(); posted.Enqueue(() => { try { d(state); } finally { done.Set(); } }); done.Wait(); }
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>Makes the calling thread the loop's thread; async continuations come back to it.</summary>
        public static void Init()
        {
            MainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new FrameContext());
        }

        /// <summary>Runs an action on the loop's thread at the start of the next frame.</summary>
        public static void Post(Action action) => posted.Enqueue(action);

        internal static void Register(GameObject go) { roots.Add(go); }
        internal static void Root(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void Unroot(GameObject go) { roots.Remove(go); }
        public static IEnumerable<GameObject> Roots() => roots.Where(r => !r.destroyed && !r.isAsset).ToList();
        internal static IEnumerable<Object> AllObjects()
        {
            foreach (var r in Roots())
                foreach (var t in Walk(r.transform)) { yield return t.gameObject; foreach (var c in t.gameObject.components) yield return c; }
        }
        static IEnumerable<Transform> Walk(Transform t) { yield return t; foreach (var c in t.children.ToList()) foreach (var x in Walk(c)) yield return x; }

        public static object Call(object target, string name, object arg)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var mi))
            {
                for (var t = type; t != null && mi == null; t = t.BaseType)
                    mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition);
                methods[(type, name)] = mi;
            }
            if (mi == null) return null;
            try
            {
                var r = mi.Invoke(target, mi.GetParameters().Length == 0 ? null : new[] { arg });
                // Unlike Unity, where only Start among these messages runs as a coroutine, this
                // stub also starts an IEnumerator returned by Awake or OnEnable as a coroutine.
                if (r is IEnumerator e && target is MonoBehaviour mb && (name == "Start" || name == "Awake" || name == "OnEnable")) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }

        static void Message(MonoBehaviour mb, string name) => Call(mb, name, null);

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (!behaviours.Contains(mb)) behaviours.Add(mb);
            if (mb.awoken || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Message(mb, "Awake");
            if (mb.enabled && !mb.destroyed) Message(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before != after) Activate(go, after, true);
        }

        static void Activate(GameObject g, bool on, bool top)
        {
            if (!top && !g.activeSelfField) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                if (on)
                {
                    if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
                    if (mb.enabled) Message(mb, "OnEnable");
                }
                else if (mb.enabled && mb.awoken) Message(mb, "OnDisable");
            }
            foreach (var c in g.transform.children.ToList()) Activate(c.gameObject, on, false);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
            {
                if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
                Message(mb, mb.enabled ? "OnEnable" : "OnDisable");
            }
        }

        internal static void DestroyAtFrameEnd(Object o) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var c in go.transform.children.ToList()) DestroyNow(c.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, active);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enabled && mb.awoken) Message(mb, "OnDisable");
                if (mb.awoken) Message(mb, "OnDestroy");
                behaviours.Remove(mb);
                StopCoroutines(mb);
                CancelInvoke(mb, null);
            }
            c.destroyed = true;
        }

        public static void Schedule(float delay, Action action, MonoBehaviour owner = null, string name = null)
            => timers.Add(new Timer { at = Time.time + delay, action = action, owner = owner, name = name });
        internal static void Repeat(MonoBehaviour owner, string name, float time, float rate)
            => timers.Add(new Timer { at = Time.time + time, repeat = rate, owner = owner, name = name, action = () => { if (owner) Call(owner, name, null); } });
        internal static void CancelInvoke(MonoBehaviour owner, string name) => timers.RemoveAll(t => t.owner == (object)owner && (name == null || t.name == name));
        internal static bool IsInvoking(MonoBehaviour owner, string name) => timers.Any(t => t.owner == (object)owner && t.name == name);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutine(Coroutine co) { if (co != null) { co.done = true; coroutines.Remove(co); } }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner && c.stack.Contains(routine)).ToList()) StopCoroutine(co);
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner).ToList()) StopCoroutine(co);
        }

        static bool Waiting(Coroutine co)
        {
            switch (co.waiting)
            {
                case float wake: return Time.time < wake;
                case Coroutine other: return !other.done;
                case AsyncOperation op: return !op.isDone;
                default: return false;
            }
        }

        static void Advance(Coroutine co)
        {
            co.waiting = null;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                var cur = top.Current;
                switch (cur)
                {
                    case WaitForSeconds w: co.waiting = Time.time + w.seconds; return;
                    // This stub measures realtime waits in scaled Time.time, unlike Unity, which
                    // times WaitForSecondsRealtime in unscaled real time; so a timeScale of 0
                    // stalls them here.
                    case WaitForSecondsRealtime w: co.waiting = Time.time + w.seconds; return;
                    case Coroutine other: co.waiting = other; return;
                    case AsyncOperation op: co.waiting = op; return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    default: return;
                }
            }
            co.done = true;
            coroutines.Remove(co);
        }

        public static float DeltaTime = 1f / 30f;

        /// <summary>One frame of the player loop.</summary>
        public static void Step() => Step(DeltaTime);
        public static void Step(float dt)
        {
            Time.Advance(dt);
            int n = posted.Count;
            for (int i = 0; i < n && posted.TryDequeue(out var a); i++)
            {
                try { a(); } catch (Exception ex) { Debug.LogException(ex); }
            }
            foreach (var mb in behaviours.ToList())
            {
                if (mb.destroyed || !mb.isActiveAndEnabled || mb.started) continue;
                mb.started = true;
                Message(mb, "Start");
            }
            // This stub calls FixedUpdate exactly once per Step, whatever Time.fixedDeltaTime and
            // dt are. Unity instead calls it zero or more times per frame to keep pace with the
            // fixed timestep.
            foreach (var mb in behaviours.ToList()) if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Message(mb, "FixedUpdate");
            foreach (var mb in behaviours.ToList()) if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Message(mb, "Update");
            foreach (var t in timers.Where(t => t.at <= Time.time).ToList())
            {
                if (t.repeat > 0) t.at += t.repeat; else timers.Remove(t);
                try { t.action(); } catch (Exception ex) { Debug.LogException(ex); }
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { StopCoroutine(co); continue; }
                if (!Waiting(co)) Advance(co);
            }
            foreach (var mb in behaviours.ToList()) if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Message(mb, "LateUpdate");
            var dead = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (var o in dead) DestroyNow(o);
        }

        /// <summary>Pumps frames until the condition holds or the frame budget runs out.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step();
                if (posted.IsEmpty) Thread.Sleep(1);
            }
            return condition();
        }
    }
}
