/*
 * The part of CLRBindings.cs that can be built: CLRBindings.cs registers about 255 generated
 * binding classes whose files are not in the source, so it stays out of the build (see README).
 * Initialize registers the generated bindings that are here, in CLRBindings.cs's order, and keeps
 * the value-type binders as it does.
 */
namespace ILRuntime.Runtime.Generated
{
    unsafe class CLRBindings
    {
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            System_Collections_Generic_List_1_Type_Binding.Register(app);
            System_Collections_Generic_List_1_Type_Binding_Enumerator_Binding.Register(app);
            UnityEngine_Application_Binding.Register(app);
            ContinuousGesture_Binding.Register(app);
            DG_Tweening_DOTween_Binding.Register(app);
            DG_Tweening_DOTweenModuleUI_Binding.Register(app);
            DG_Tweening_TweenSettingsExtensions_Binding.Register(app);
            DG_Tweening_Tween_Binding.Register(app);
            TMPro_TMP_TextElement_Binding.Register(app);
            ToggleSwitchConfig_Binding.Register(app);
            UnityEngine_AnimationClip_Binding.Register(app);

            s_UnityEngine_Vector3_Binding_Binder = ((ILRuntime.CLR.TypeSystem.CLRType)app.GetType(typeof(UnityEngine.Vector3))).ValueTypeBinder as ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector3>;
            s_UnityEngine_Quaternion_Binding_Binder = ((ILRuntime.CLR.TypeSystem.CLRType)app.GetType(typeof(UnityEngine.Quaternion))).ValueTypeBinder as ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Quaternion>;
            s_UnityEngine_Vector2_Binding_Binder = ((ILRuntime.CLR.TypeSystem.CLRType)app.GetType(typeof(UnityEngine.Vector2))).ValueTypeBinder as ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector2>;
        }

        internal static ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector3> s_UnityEngine_Vector3_Binding_Binder = null;
        internal static ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Quaternion> s_UnityEngine_Quaternion_Binding_Binder = null;
        internal static ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector2> s_UnityEngine_Vector2_Binding_Binder = null;
    }
}
