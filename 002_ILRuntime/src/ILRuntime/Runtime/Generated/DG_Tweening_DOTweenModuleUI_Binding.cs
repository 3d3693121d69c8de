/*
 * Hooks the DOTweenModuleUI.DOFade overload that takes a CanvasGroup and two floats into the
 * interpreter, so script calls to it go to DOFade_0 rather than through reflection.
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
    unsafe partial class DG_Tweening_DOTweenModuleUI_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(DG.Tweening.DOTweenModuleUI);
            // This type list picks the overload by its exact parameter types. GetMethod returns
            // null if no declared overload matches.
            args = new Type[]{typeof(UnityEngine.CanvasGroup), typeof(System.Single), typeof(System.Single)};
            method = type.GetMethod("DOFade", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, DOFade_0);

        }



    }
}
