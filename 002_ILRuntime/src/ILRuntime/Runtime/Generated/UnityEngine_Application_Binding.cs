/*
 * Redirects interpreted calls to Application.Quit to a handler that calls the real method directly
 * and leaves the interpreter stack as it found it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;

namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityEngine_Application_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Application);

            args = new Type[]{};
            // The empty argument array selects the parameterless Quit overload, so only that
            // overload is redirected.
            method = type.GetMethod("Quit", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Quit_0);
        }
        static StackObject* Quit_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Quit takes no arguments and returns nothing, so nothing is popped or pushed and the
            // returned stack pointer equals __esp.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            Application.Quit();
            return __ret;
        }
    }
}
