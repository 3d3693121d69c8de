// Stand-in for the ILRuntime interpreter host. Nothing is interpreted here: AppDomain loads the
// hotfix assembly with reflection and invokes its methods directly; registrations (delegates,
// redirections, field accessors, binders, adaptors) are kept, so that the project's glue code runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    /// <summary>
    /// Returns the obj unchanged in this stub. ILRuntime instead converts an interpreter value to
    /// the target type, such as an int to an enum or a bool.
    /// </summary>
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);
    public delegate object CLRFieldGetterDelegate(ref object target);
    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    public class AppDomain
    {
        public DelegateManager DelegateManager { get; } = new DelegateManager();
        public Assembly Assembly { get; private set; }
        public readonly Dictionary<MethodBase, CLRRedirectionDelegate> Redirections = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        public readonly Dictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetters = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        public readonly Dictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetters = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        public readonly Dictionary<Type, CrossBindingAdaptor> Adaptors = new Dictionary<Type, CrossBindingAdaptor>();
        readonly Dictionary<Type, CLRType> types = new Dictionary<Type, CLRType>();

        /// <summary>Loads the hotfix assembly by path into the default load context, once.</summary>
        public void LoadAssembly(string path)
        {
            string full = Path.GetFullPath(path);
            foreach (var a in System.AppDomain.CurrentDomain.GetAssemblies())
                if (!a.IsDynamic && string.Equals(a.Location, full, StringComparison.Ordinal)) { Assembly = a; return; }
            Assembly = Assembly.LoadFrom(full);
        }

        public object Invoke(string type, string method, object instance, params object[] p)
        {
            var t = Assembly.GetType(type, true);
            return t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(instance, p);
        }

        public object Instantiate(string type, object[] args = null)
        {
            return Activator.CreateInstance(Assembly.GetType(type, true), args);
        }

        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func) { if (mi != null) Redirections[mi] = func; }
        public void RegisterCLRFieldGetter(FieldInfo f, CLRFieldGetterDelegate getter) { if (f != null) FieldGetters[f] = getter; }
        public void RegisterCLRFieldSetter(FieldInfo f, CLRFieldSetterDelegate setter) { if (f != null) FieldSetters[f] = setter; }
        public void RegisterCLRCreateDefaultInstance(Type t, Func<object> creator) { ((CLRType)GetType(t)).DefaultCreator = creator; }
        public void RegisterCLRCreateArrayInstance(Type t, Func<int, object> creator) { ((CLRType)GetType(t)).ArrayCreator = creator; }
        public void RegisterValueTypeBinder(Type t, ValueTypeBinder binder) { ((CLRType)GetType(t)).ValueTypeBinder = binder; }
        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor) { Adaptors[adaptor.BaseCLRType] = adaptor; }

        public IType GetType(Type t)
        {
            if (!types.TryGetValue(t, out var ct)) types[t] = ct = new CLRType(t);
            return ct;
        }

        public IType GetType(int hash)
        {
            foreach (var t in types.Values) if (t.GetHashCode() == hash) return t;
            return null;
        }
    }

    public class DelegateManager
    {
        public readonly HashSet<Type> Delegates = new HashSet<Type>();
        public readonly Dictionary<Type, Func<Delegate, Delegate>> Convertors = new Dictionary<Type, Func<Delegate, Delegate>>();
        public void RegisterMethodDelegate<T1>() { Delegates.Add(typeof(Action<T1>)); }
        public void RegisterMethodDelegate<T1, T2>() { Delegates.Add(typeof(Action<T1, T2>)); }
        public void RegisterMethodDelegate<T1, T2, T3>() { Delegates.Add(typeof(Action<T1, T2, T3>)); }
        public void RegisterFunctionDelegate<TResult>() { Delegates.Add(typeof(Func<TResult>)); }
        public void RegisterFunctionDelegate<T1, TResult>() { Delegates.Add(typeof(Func<T1, TResult>)); }
        public void RegisterFunctionDelegate<T1, T2, TResult>() { Delegates.Add(typeof(Func<T1, T2, TResult>)); }
        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action) { Convertors[typeof(T)] = action; }
    }

    public abstract class ValueTypeBinder { }
    public abstract class ValueTypeBinder<T> : ValueTypeBinder where T : struct { }

    public abstract class CrossBindingAdaptor
    {
        public abstract Type BaseCLRType { get; }
        public abstract Type AdaptorType { get; }
        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType { Type TypeForCLR { get; } }

    public class CLRType : IType
    {
        public CLRType(Type t) { TypeForCLR = t; }
        public Type TypeForCLR { get; }
        public Func<object> DefaultCreator;
        public Func<int, object> ArrayCreator;
        public ILRuntime.Runtime.Enviorment.ValueTypeBinder ValueTypeBinder;
        FieldInfo Field(int index) => TypeForCLR.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)[index];
        public void SetFieldValue(int index, ref object target, object value) { Field(index).SetValue(target, value); }
        public void SetStaticFieldValue(int index, object value) { Field(index).SetValue(null, value); }
    }

    public class ILType : IType
    {
        public Type TypeForCLR => typeof(ILTypeInstance);
        public ILTypeInstance StaticInstance { get; } = new ILTypeInstance();
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod { string Name { get; } }
    public class CLRMethod : IMethod
    {
        public CLRMethod(MethodBase m) { MethodInfo = m; }
        public MethodBase MethodInfo { get; }
        public string Name => MethodInfo.Name;
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        public static object CheckCLRTypes(this Type type, object obj) => obj;

        public static bool MatchGenericParameters(this MethodInfo m, Type[] genericArguments, Type returnType, params Type[] parameters)
        {
            var ps = m.GetParameters();
            if (ps.Length != parameters.Length) return false;
            var gm = m.IsGenericMethodDefinition ? m.MakeGenericMethod(genericArguments) : m;
            var gps = gm.GetParameters();
            for (int i = 0; i < gps.Length; i++) if (gps[i].ParameterType != parameters[i]) return false;
            return gm.ReturnType == returnType;
        }
    }
}

// Named by the generated bindings' using lines; nothing in it is called.
namespace ILRuntime.Reflection { static class Names { } }

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes { Null, Integer, Long, Float, Double, StackObjectReference, StaticFieldReference, ValueTypeObjectReference, ValueTypeDescriptor, Object, FieldReference, ArrayReference }

    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        /// <summary>
        /// Long, Float and Double slots are read here as an index into mStack. ILRuntime reads
        /// those values from the slot's own Value and ValueLow bits.
        /// </summary>
        public static unsafe object ToObject(StackObject* esp, ILRuntime.Runtime.Enviorment.AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer: return esp->Value;
                case ObjectTypes.Null: return null;
                default: return mStack[esp->Value];
            }
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
        readonly Dictionary<int, object> fields = new Dictionary<int, object>();
        public object this[int index] { get => fields.TryGetValue(index, out var v) ? v : null; set => fields[index] = value; }
    }

    public unsafe class ILIntepreter
    {
        public ILIntepreter(ILRuntime.Runtime.Enviorment.AppDomain domain) { AppDomain = domain; }
        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain { get; }
        public static StackObject* Minus(StackObject* a, int b) => a - b;
        /// <summary>
        /// Returns esp unchanged in this stub. ILRuntime follows a StackObjectReference slot to the
        /// slot it points at.
        /// </summary>
        public static StackObject* GetObjectAndResolveReference(StackObject* esp) => esp;
        public void Free(StackObject* esp) { esp->ObjectType = ObjectTypes.Null; }

        /// <summary>
        /// This stub stores every non-null obj in mStack as an Object slot. ILRuntime, when isBox
        /// is false, puts a primitive such as an int straight into the slot instead.
        /// </summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            if (obj == null) { esp->ObjectType = ObjectTypes.Null; return esp + 1; }
            esp->ObjectType = ObjectTypes.Object;
            esp->Value = mStack.Count;
            mStack.Add(obj);
            return esp + 1;
        }
    }
}
