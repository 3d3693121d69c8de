// Stand-in for the behaviac behaviour-tree runtime, which is not in the tree and not served as a
// package. It is compiled into the Hotfix assembly beside the generated trees (as the runtime's
// sources were), and holds only what those trees and CharacterAgent call. A tree is built by its
// generated class bt_<name>.build_behavior_tree into a BehaviorTree per agent, and each btexec
// ticks it: Sequence runs its children until one fails, IfElse runs its second or third child by
// its first, SelectorProbability picks a child by weight with the agent's random method, and a
// running child is resumed on the next tick. Methods named in strings ("Self.ns::Class::Method()")
// are found by reflection; the generated AgentMeta registrations are accepted and not kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.All)]
public class GeneratedTypeMetaInfoAttribute : Attribute
{
}

namespace behaviac
{
    public class GeneratedTypeMetaInfoAttribute : global::GeneratedTypeMetaInfoAttribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TypeMetaInfoAttribute : Attribute
    {
    }

    public class Agent
    {
        private readonly Dictionary<string, BehaviorTree> trees = new Dictionary<string, BehaviorTree>();
        private readonly Dictionary<uint, object> variables = new Dictionary<uint, object>();
        private BehaviorTree current;
        private bool active = true;

        public T GetVariable<T>(uint id)
        {
            return variables.TryGetValue(id, out object value) ? (T)value : default(T);
        }

        public bool btload(string relativePath)
        {
            if (!trees.ContainsKey(relativePath))
            {
                BehaviorTree tree = Workspace.Instance.Load(relativePath);
                if (tree == null)
                {
                    return false;
                }
                trees[relativePath] = tree;
            }
            return true;
        }

        public void btsetcurrent(string relativePath)
        {
            current = btload(relativePath) ? trees[relativePath] : null;
        }

        public EBTStatus btexec()
        {
            if (!active || current == null)
            {
                return EBTStatus.BT_INVALID;
            }
            return current.Exec(this);
        }

        public void btunloadall()
        {
            trees.Clear();
            current = null;
        }

        public void SetActive(bool active)
        {
            this.active = active;
        }

        public bool IsActive()
        {
            return active;
        }

        public static void LogMessage(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void VectorAdd(IList list, object element) { list.Add(element); }
        public static void VectorRemove(IList list, object element) { list.Remove(element); }
        public static void VectorClear(IList list) { list.Clear(); }
        public static bool VectorContains(IList list, object element) { return list.Contains(element); }
        public static int VectorLength(IList list) { return list.Count; }
    }

    public class BehaviorTask
    {
    }

    public class BehaviorNode
    {
        protected readonly List<BehaviorNode> children = new List<BehaviorNode>();
        private bool hasEvents;

        // Names and ids the generated trees give their nodes; nothing here reads them.
        public void SetClassNameString(string className) { }
        public void SetId(int id) { }
        public bool HasEvents() { return hasEvents; }
        public void SetHasEvents(bool hasEvents) { this.hasEvents = hasEvents; }
        public virtual void AddChild(BehaviorNode child) { children.Add(child); }

        /// <summary>One tick of this node; a node that answers BT_RUNNING is ticked again next time.</summary>
        public virtual EBTStatus Exec(Agent agent)
        {
            return update_impl(agent, EBTStatus.BT_RUNNING);
        }

        protected virtual EBTStatus update_impl(Agent agent, EBTStatus childStatus)
        {
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>Runs its children in order while they succeed, resuming at a running one.</summary>
    public class Sequence : BehaviorNode
    {
        private int running;

        public override EBTStatus Exec(Agent agent)
        {
            for (int i = running; i < children.Count; i++)
            {
                EBTStatus status = children[i].Exec(agent);
                if (status == EBTStatus.BT_RUNNING)
                {
                    running = i;
                    return status;
                }
                if (status == EBTStatus.BT_FAILURE)
                {
                    running = 0;
                    return status;
                }
            }
            running = 0;
            return EBTStatus.BT_SUCCESS;
        }
    }

    public class BehaviorTree : Sequence
    {
        public bool IsFSM;

        public void SetName(string name) { }

        /// <summary>A tree's locals start at their default; GetVariable gives default for an unset one.</summary>
        public void AddLocal(string typeName, string fullTypeName, string variableName, string value)
        {
        }
    }

    /// <summary>Children: the condition, the branch on success, the branch on failure.</summary>
    public class IfElse : BehaviorNode
    {
        private BehaviorNode running;

        public override EBTStatus Exec(Agent agent)
        {
            if (running == null)
            {
                EBTStatus condition = children[0].Exec(agent);
                if (condition == EBTStatus.BT_RUNNING)
                {
                    return condition;
                }
                running = children[condition == EBTStatus.BT_SUCCESS ? 1 : 2];
            }
            EBTStatus status = running.Exec(agent);
            if (status != EBTStatus.BT_RUNNING)
            {
                running = null;
            }
            return status;
        }
    }

    public class Noop : BehaviorNode
    {
    }

    public class Action : BehaviorNode
    {
        protected EBTStatus m_resultOption = EBTStatus.BT_SUCCESS;
    }

    public class Condition : BehaviorNode
    {
    }

    /// <summary>The root of an event tree, bound to the agent method that raises it.</summary>
    public class Task : Sequence
    {
        protected IMethod m_task;
        protected bool m_bHTN;
    }

    public class DecoratorWeight : BehaviorNode
    {
        protected bool m_bDecorateWhenChildEnds;

        protected virtual int GetWeight(Agent agent)
        {
            return 1;
        }

        internal int Weight(Agent agent)
        {
            return GetWeight(agent);
        }

        public override EBTStatus Exec(Agent agent)
        {
            return children[0].Exec(agent);
        }
    }

    /// <summary>Picks one weighted child with m_method's random value in [0, 1).</summary>
    public class SelectorProbability : BehaviorNode
    {
        protected IMethod m_method;
        private BehaviorNode running;

        public override EBTStatus Exec(Agent agent)
        {
            if (running == null)
            {
                var weighted = children.Cast<DecoratorWeight>().ToList();
                int total = weighted.Sum(w => w.Weight(agent));
                if (total <= 0)
                {
                    return EBTStatus.BT_FAILURE;
                }
                double chosen = Convert.ToDouble(m_method.GetValueObject(agent)) * total;
                running = weighted.Last();
                foreach (var child in weighted)
                {
                    chosen -= child.Weight(agent);
                    if (chosen < 0)
                    {
                        running = child;
                        break;
                    }
                }
            }
            EBTStatus status = running.Exec(agent);
            if (status != EBTStatus.BT_RUNNING)
            {
                running = null;
            }
            return status;
        }
    }

    public abstract class BehaviorLoader
    {
        public abstract bool Load();
        public abstract bool UnLoad();
    }

    public class Workspace
    {
        public enum EFileFormat
        {
            EFF_xml = 1,
            EFF_bson = 2,
            EFF_cs = 4,
            EFF_default = EFF_xml | EFF_bson | EFF_cs,
        }

        public static Workspace Instance { get; } = new Workspace();

        public EFileFormat FileFormat = EFileFormat.EFF_default;
        private BehaviorLoader loader;

        public bool IsInited => loader != null;

        /// <summary>Builds the tree of the generated class bt_&lt;name&gt;, registering the agents' meta first.</summary>
        public BehaviorTree Load(string name)
        {
            Assembly assembly = typeof(Workspace).Assembly;
            if (loader == null)
            {
                Type loaderType = assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(BehaviorLoader)));
                loader = loaderType == null ? null : (BehaviorLoader)Activator.CreateInstance(loaderType);
                loader?.Load();
            }
            Type type = assembly.GetType("behaviac.bt_" + name.Replace('/', '_'));
            if (type == null)
            {
                UnityEngine.Debug.LogError("behavior tree not found: " + name);
                return null;
            }
            BehaviorTree tree = new BehaviorTree();
            type.GetMethod("build_behavior_tree").Invoke(null, new object[] { tree });
            return tree;
        }

        public void Cleanup()
        {
            loader?.UnLoad();
            loader = null;
        }
    }

    public static class Utils
    {
        public static Agent GetParentAgent(Agent self, string instance)
        {
            return self;
        }
    }

    public interface IInstanceMember
    {
        object GetValueObject(Agent self);
    }

    public interface IProperty
    {
    }

    public interface IInstantiatedVariable
    {
    }

    public interface IMethod : IInstanceMember
    {
        IMethod Clone();
        void Load(string instance, string[] paramStrs);
        void Run(Agent self);
    }

    public class AgentMeta
    {
        public static uint TotalSignature;
        public static Dictionary<uint, AgentMeta> _AgentMetas_ = new Dictionary<uint, AgentMeta>();

        public AgentMeta(uint signature)
        {
        }

        // The generated loader registers its methods and properties by id; names in strings are
        // found by reflection instead (ParseMethod), so the registrations are not kept.
        public void RegisterMethod(uint id, IMethod method) { }
        public void RegisterMemberProperty(uint id, IProperty property) { }
        public static void Register<T>(string typeName) { }
        public static void UnRegister<T>(string typeName) { }

        /// <summary>"Self.ns::Class::Method(arg, ...)": the agent's method of that name, args as constants ("null" for none).</summary>
        public static IMethod ParseMethod(string text)
        {
            int open = text.IndexOf('(');
            string[] path = text.Substring(0, open).Split(new[] { "::" }, StringSplitOptions.None);
            string instance = path[0].Split('.')[0];
            string args = text.Substring(open + 1, text.LastIndexOf(')') - open - 1);
            IMethod method = new ReflectedMethod(path[path.Length - 1]);
            method.Load(instance, args.Length == 0 ? new string[0] : args.Split(','));
            return method;
        }

        public static IInstanceMember ParseProperty<T>(string text)
        {
            return new ReflectedMethod(text);
        }

        private class ReflectedMethod : IMethod
        {
            private readonly string name;

            public ReflectedMethod(string name) { this.name = name; }

            public IMethod Clone() { return new ReflectedMethod(name); }

            // The trees pass only "null" constants, and every parameter is given null.
            public void Load(string instance, string[] paramStrs) { }

            public object GetValueObject(Agent self)
            {
                MethodInfo method = self.GetType().GetMethod(name);
                if (method == null)
                {
                    FieldInfo field = self.GetType().GetField(name);
                    return field?.GetValue(self);
                }
                return method.Invoke(self, method.GetParameters().Select(p => (object)null).ToArray());
            }

            public void Run(Agent self) { GetValueObject(self); }
        }
    }

    public struct ReturnValue<T>
    {
        public T value;
    }

    public abstract class CAgentMethodBase<T> : IMethod
    {
        protected string _instance = "Self";
        protected ReturnValue<T> _returnValue;

        protected CAgentMethodBase()
        {
        }

        protected CAgentMethodBase(CAgentMethodBase<T> rhs)
        {
            _instance = rhs._instance;
        }

        public abstract IMethod Clone();
        public virtual void Load(string instance, string[] paramStrs) { _instance = instance; }
        public abstract void Run(Agent self);

        public object GetValueObject(Agent self)
        {
            Run(self);
            return _returnValue.value;
        }
    }

    public abstract class CAgentMethodVoidBase : CAgentMethodBase<object>
    {
        protected CAgentMethodVoidBase()
        {
        }

        protected CAgentMethodVoidBase(CAgentMethodVoidBase rhs) : base(rhs)
        {
        }
    }

    public class CAgentMethod<T> : CAgentMethodBase<T>
    {
        private readonly Func<Agent, T> method;
        public CAgentMethod(Func<Agent, T> method) { this.method = method; }
        public override IMethod Clone() { return new CAgentMethod<T>(method); }
        public override void Run(Agent self) { _returnValue.value = method(self); }
    }

    public class CAgentMethodVoid<P> : CAgentMethodVoidBase
    {
        private readonly Action<Agent, P> method;
        public CAgentMethodVoid(Action<Agent, P> method) { this.method = method; }
        public override IMethod Clone() { return new CAgentMethodVoid<P>(method); }
        public override void Run(Agent self) { method(self, default(P)); }
    }

    public class CAgentStaticMethodVoid<P> : CAgentMethodVoidBase
    {
        private readonly Action<P> method;
        public CAgentStaticMethodVoid(Action<P> method) { this.method = method; }
        public override IMethod Clone() { return new CAgentStaticMethodVoid<P>(method); }
        public override void Run(Agent self) { method(default(P)); }
    }

    /// <summary>A member property the generated loader registers; it is read by reflection instead.</summary>
    public class CMemberProperty<T> : IProperty
    {
        public CMemberProperty(string name, Action<Agent, T> setter, Func<Agent, T> getter)
        {
        }
    }
}
