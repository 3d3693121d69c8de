/*
 * The redirection methods that three partial binding classes register but whose half of the
 * generated class is not in the source: AnimationClip.length, DOTweenModuleUI.DOFade and
 * TweenSettingsExtensions.SetDelay<Tweener>, written as the generator writes the others.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_AnimationClip_Binding
    {
        /// <summary>
        /// Interpreter-side body of the AnimationClip.length getter: the clip sits in the single
        /// argument slot, is read out and released, and the float length is pushed back in its
        /// place.
        /// </summary>
        static StackObject* get_length_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result goes where the first argument was, so __ret is __esp minus the argument
            // count, which is one here because the only argument is the instance.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.AnimationClip instance_of_this_method = (UnityEngine.AnimationClip)typeof(UnityEngine.AnimationClip).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // This slot held an object reference, so it is freed once the instance has been read
            // out of it.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.length;

            // PushObject writes the result at __ret and returns the slot after it, which becomes
            // the new top the interpreter carries on from.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }

    unsafe partial class DG_Tweening_DOTweenModuleUI_Binding
    {
        static StackObject* DOFade_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three arguments, with the last one nearest the top: target at __esp-3, endValue at
            // __esp-2 and duration at __esp-1. The resulting tween is written over target.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @duration = (System.Single)typeof(System.Single).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Single @endValue = (System.Single)typeof(System.Single).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.CanvasGroup @target = (UnityEngine.CanvasGroup)typeof(UnityEngine.CanvasGroup).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Only the CanvasGroup slot is freed; the two float slots are read by value and not
            // released.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = DG.Tweening.DOTweenModuleUI.DOFade(@target, @endValue, @duration);

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }

    unsafe partial class DG_Tweening_TweenSettingsExtensions_Binding
    {
        /// <summary>
        /// Redirects the SetDelay extension for the closed type Tweener: t is at __esp-2 and delay
        /// at __esp-1, and the delayed tweener is pushed over t.
        /// </summary>
        static StackObject* SetDelay_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @delay = (System.Single)typeof(System.Single).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            DG.Tweening.Tweener @t = (DG.Tweening.Tweener)typeof(DG.Tweening.Tweener).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The generic argument is fixed to Tweener, so this body serves only that
            // instantiation of SetDelay.
            var result_of_this_method = DG.Tweening.TweenSettingsExtensions.SetDelay<DG.Tweening.Tweener>(@t, @delay);

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
