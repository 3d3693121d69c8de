/*
 * Declares callback, initialisation and reference-binding contracts taking zero to three
 * arguments, so different object types can be invoked or set up through one shared interface.
 */
namespace Hotfix
{
    public interface IEvent
    {
        void Run(EventPackage eventPackage);
    }

    public interface IFunc
    {
        void Run();
    }

    public interface IFunc_R<A>
    {
        A Run();
    }

    /// <summary>
    /// Inputs are contravariant (in), so an implementation that accepts a base type also serves a
    /// derived type; the result A is invariant.
    /// </summary>
    public interface IFunc_R<A, in B>
    {
        A Run(B b);
    }

    public interface IFunc_R<A, in B, in C>
    {
        A Run(B b, C c);
    }

    public interface IFunc<in A>
    {
        void Run(A uid);
    }

    public interface IFunc<in A, in B>
    {
        void Run(A a, B b);
    }

    public interface IFunc<in A, in B, in C>
    {
        void Run(A a, B b, C c);
    }

    public interface Initer
    {
        void Init();
    }

    public interface Initer<T1>
    {
        void Init(T1 t);
    }

    public interface Initer<T1, T2>
    {
        void Init(T1 t, T2 t2);
    }

    public interface Initer<T1, T2, T3>
    {
        void Init(T1 t, T2 t2, T3 t3);
    }

    public interface IReferenceCollector
    {
        ReferenceCollector Rc { get; set; }

        void InitData(ReferenceCollector rc);

        void ClearData();
    }
}
