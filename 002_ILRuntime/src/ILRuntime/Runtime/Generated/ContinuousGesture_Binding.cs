/*
 * Lets interpreted script code read the Phase property of ContinuousGesture by calling the
 * compiled getter directly. Register finds get_Phase by reflection and maps it to get_Phase_0.
 * get_Phase_0 takes the instance off the interpreter stack, reads Phase and pushes the value back.
 */
using System;
using System.Collections.Generic;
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
    unsafe class ContinuousGesture_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::ContinuousGesture);
            args = new Type[]{};
            method = type.GetMethod("get_Phase", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Phase_0);

        }


        static StackObject* get_Phase_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The getter uses one stack slot (the instance) and returns one value, so the result
            // goes into that same slot at esp minus 1.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes converts the object held in the slot to the CLR type before the cast.
            global::ContinuousGesture instance_of_this_method = (global::ContinuousGesture)typeof(global::ContinuousGesture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            // The slot is released once the instance has been read, because __ret points at the
            // same place and the result is written there next.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.Phase;

            // PushObject stores the result at __ret and returns the next free stack position.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



    }
}
