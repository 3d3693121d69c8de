/*
 * Gives interpreted code direct access to the onComplete field of DG.Tweening.Tween through
 * registered getter and setter delegates, instead of reflection. Both delegates take the target
 * object by reference and cast it to Tween.
 */
using System;
using System.Reflection;

using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe class DG_Tweening_Tween_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo field;
            Type[] args;
            Type type = typeof(DG.Tweening.Tween);
            // The flags include DeclaredOnly, so the field must be declared on Tween itself and
            // not inherited.
            field = type.GetField("onComplete", flag);
            app.RegisterCLRFieldGetter(field, get_onComplete_0);
            app.RegisterCLRFieldSetter(field, set_onComplete_0);


        }



        static object get_onComplete_0(ref object o)
        {
            return ((DG.Tweening.Tween)o).onComplete;
        }

        /// <summary>
        /// A value of any other type throws InvalidCastException on the cast, while null clears the
        /// callback.
        /// </summary>
        static void set_onComplete_0(ref object o, object v)
        {
            ((DG.Tweening.Tween)o).onComplete = (DG.Tweening.TweenCallback)v;
        }



    }
}
