/*
 * The main project's side of the ILRuntime glue that Helper.InitILRuntime registers: the
 * [ILAdapter] mark on cross-binding adaptors, the adaptor that lets hotfix classes stand as
 * Google.Protobuf.IMessage (CrossBindingAdaptorType), and the value-type binders for Vector2,
 * Vector3 and Quaternion.
 */
using System;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public class ILAdapterAttribute : Attribute
{
}

[ILAdapter]
public class CrossBindingAdaptorType : CrossBindingAdaptor
{
    /// <summary>The hotfix instance an adaptor stands for; none for the registration itself.</summary>
    public ILTypeInstance ILInstance { get; protected set; }

    public override Type BaseCLRType => typeof(Google.Protobuf.IMessage);

    public override Type AdaptorType => typeof(Adaptor);

    public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    /// <summary>
    /// A hotfix message seen from the main project. Hotfix classes run as real CLR types here, so
    /// the adaptor only carries the instance it stands for.
    /// </summary>
    public class Adaptor
    {
        public Adaptor(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            AppDomain = appdomain;
            ILInstance = instance;
        }

        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain { get; }

        public ILTypeInstance ILInstance { get; }
    }
}

public class Vector2Binder : ValueTypeBinder<Vector2>
{
}

public class Vector3Binder : ValueTypeBinder<Vector3>
{
}

public class QuaternionBinder : ValueTypeBinder<Quaternion>
{
}
