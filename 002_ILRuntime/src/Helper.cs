/*
 * Prepares an ILRuntime AppDomain so that interpreted scripts can exchange delegates, Unity value
 * types and adaptor-wrapped objects with compiled code. InitILRuntime registers each delegate
 * shape as a generic Action or Func. Where Unity or a library needs its own delegate type, it adds
 * a convertor that wraps that Action or Func. It then installs the generated CLR bindings, a
 * RepeatedField binding, and binders for Vector3, Quaternion and Vector2. It next registers every
 * adaptor class found in the host assembly, and finally the LitJson redirections. Every step
 * mutates the AppDomain passed in and returns nothing.
 */
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using UnityEngine.SceneManagement;
using UnityEngine;
using System;
using Adapt_IMessage = global::CrossBindingAdaptorType;
using Base;
using LitJson;

public static class Helper {
    public static void InitILRuntime(ILRuntime.Runtime.Enviorment.AppDomain appdomain) {
        // RegisterMethodDelegate<T...> declares a void delegate shape that scripts may pass to
        // compiled code, and RegisterFunctionDelegate<T..., TResult> declares one that returns a
        // value. Without a registration, a script handing that delegate shape across the boundary
        // cannot be wrapped.
        appdomain.DelegateManager.RegisterMethodDelegate<System.Object>();
		appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>();
		appdomain.DelegateManager.RegisterFunctionDelegate<global::CrossBindingAdaptorType.Adaptor>();
		appdomain.DelegateManager.RegisterMethodDelegate<global::CrossBindingAdaptorType.Adaptor>();
		appdomain.DelegateManager.RegisterMethodDelegate<ILRuntime.Runtime.Intepreter.ILTypeInstance>();
		appdomain.DelegateManager.RegisterFunctionDelegate<System.Type, System.Boolean>();
		// A convertor turns the registered generic delegate into the specific delegate type that
		// compiled code expects. Here act arrives as the Func<Type, bool> registered on the line
		// above and is wrapped in a Predicate<Type>. The cast only succeeds if that Func shape was
		// registered.
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<System.Type>>((act) =>
		{
			return new System.Predicate<System.Type>((obj) =>
			{
				return ((Func<System.Type, System.Boolean>)act)(obj);
			});
		});
		// Lets a parameterless script lambda be used where UnityEngine.Events.UnityAction is
		// required, by casting it to Action and invoking it inside a new UnityAction.
		appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction>((act) =>
		{
			return new UnityEngine.Events.UnityAction(() =>
			{
				((Action)act)();
			});
		});
		// The Scene and LoadSceneMode pair matches the method delegate registered earlier, so
		// scripts can subscribe to callbacks of that two-argument UnityAction form.
		appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>((act) =>
		{
			return new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>((arg0, arg1) =>
			{
				((Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>)act)(arg0, arg1);
			});
		});
		appdomain.DelegateManager.RegisterFunctionDelegate<ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Boolean>();
		// Lets scripts pass a Predicate over interpreted objects, such as a Find call on a list of
		// ILTypeInstance. The script's Func<ILTypeInstance, bool> supplies the true or false
		// result.
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<ILRuntime.Runtime.Intepreter.ILTypeInstance>>((act) =>
		{
			return new System.Predicate<ILRuntime.Runtime.Intepreter.ILTypeInstance>((obj) =>
			{
				return ((Func<ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Boolean>)act)(obj);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.GameObject>();
		appdomain.DelegateManager.RegisterFunctionDelegate<global::CrossBindingAdaptorType.Adaptor, System.Boolean>();
		// The same Predicate wrapping as above, applied to objects wrapped by
		// CrossBindingAdaptorType.Adaptor.
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<global::CrossBindingAdaptorType.Adaptor>>((act) =>
		{
			return new System.Predicate<global::CrossBindingAdaptorType.Adaptor>((obj) =>
			{
				return ((Func<global::CrossBindingAdaptorType.Adaptor, System.Boolean>)act)(obj);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<System.Single>();
		appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.Single>>((act) =>
		{
			return new UnityEngine.Events.UnityAction<System.Single>((arg0) =>
			{
				((Action<System.Single>)act)(arg0);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<System.Boolean>();
		appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.Boolean>>((act) =>
		{
			return new UnityEngine.Events.UnityAction<System.Boolean>((arg0) =>
			{
				((Action<System.Boolean>)act)(arg0);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.EventSystems.PointerEventData>();
		// UIListenEvent.Down and UIListenEvent.Up are both built from the single
		// Action<PointerEventData> registered just above. One script method shape therefore serves
		// both pointer events.
		appdomain.DelegateManager.RegisterDelegateConvertor<UIListenEvent.Down>((act) =>
		{
			return new UIListenEvent.Down((eventData) =>
			{
				((Action<UnityEngine.EventSystems.PointerEventData>)act)(eventData);
			});
		});
		appdomain.DelegateManager.RegisterDelegateConvertor<UIListenEvent.Up>((act) =>
		{
			return new UIListenEvent.Up((eventData) =>
			{
				((Action<UnityEngine.EventSystems.PointerEventData>)act)(eventData);
			});
		});
		appdomain.DelegateManager.RegisterFunctionDelegate<ILRuntime.Runtime.Intepreter.ILTypeInstance, ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Int32>();
		// Wraps a script's two-argument int-returning Func as a Comparison, so script objects can
		// be sorted, for example with List.Sort. A negative, zero or positive result orders x
		// before, level with, or after y.
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Comparison<ILRuntime.Runtime.Intepreter.ILTypeInstance>>((act) =>
		{
			return new System.Comparison<ILRuntime.Runtime.Intepreter.ILTypeInstance>((x, y) =>
			{
				return ((Func<ILRuntime.Runtime.Intepreter.ILTypeInstance, ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Int32>)act)(x, y);
			});
		});
		// Registered only as a Func with no convertor, so it covers compiled members that take
		// exactly Func<LoopListView2, int, LoopListViewItem2>.
		appdomain.DelegateManager.RegisterFunctionDelegate<SuperScrollView.LoopListView2, System.Int32, SuperScrollView.LoopListViewItem2>();
		appdomain.DelegateManager.RegisterFunctionDelegate<UnityEngine.Texture2D, System.Boolean>();
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<UnityEngine.Texture2D>>((act) =>
		{
			return new System.Predicate<UnityEngine.Texture2D>((obj) =>
			{
				return ((Func<UnityEngine.Texture2D, System.Boolean>)act)(obj);
			});
		});
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<UnityEngine.Texture2D>>((act) =>
		{
			return new System.Predicate<UnityEngine.Texture2D>((obj) =>
			{
				return ((Func<UnityEngine.Texture2D, System.Boolean>)act)(obj);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<System.String, System.String>();
		appdomain.DelegateManager.RegisterMethodDelegate<Base.Session, Base.Packet>();
		appdomain.DelegateManager.RegisterMethodDelegate<Base.Session>();
		appdomain.DelegateManager.RegisterMethodDelegate<FingerDownEvent>();
		// FingerEventHandler is nested in the generic FingerEventDetector, so FingerDownEvent and
		// FingerUpEvent each need their own convertor built on their own Action registration.
		appdomain.DelegateManager.RegisterDelegateConvertor<FingerEventDetector<FingerDownEvent>.FingerEventHandler>((act) =>
		{
			return new FingerEventDetector<FingerDownEvent>.FingerEventHandler((eventData) =>
			{
				((Action<FingerDownEvent>)act)(eventData);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<FingerUpEvent>();
		appdomain.DelegateManager.RegisterDelegateConvertor<FingerEventDetector<FingerUpEvent>.FingerEventHandler>((act) =>
		{
			return new FingerEventDetector<FingerUpEvent>.FingerEventHandler((eventData) =>
			{
				((Action<FingerUpEvent>)act)(eventData);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<DragGesture>();
		// Wraps Action<DragGesture> as the GestureEventHandler delegate that
		// GestureRecognizerTS<DragGesture> exposes.
		appdomain.DelegateManager.RegisterDelegateConvertor<GestureRecognizerTS<DragGesture>.GestureEventHandler>((act) =>
		{
			return new GestureRecognizerTS<DragGesture>.GestureEventHandler((gesture) =>
			{
				((Action<DragGesture>)act)(gesture);
			});
		});
		appdomain.DelegateManager.RegisterFunctionDelegate<global::CrossBindingAdaptorType.Adaptor, global::CrossBindingAdaptorType.Adaptor, System.Int32>();
		appdomain.DelegateManager.RegisterDelegateConvertor<System.Comparison<global::CrossBindingAdaptorType.Adaptor>>((act) =>
		{
			return new System.Comparison<global::CrossBindingAdaptorType.Adaptor>((x, y) =>
			{
				return ((Func<global::CrossBindingAdaptorType.Adaptor, global::CrossBindingAdaptorType.Adaptor, System.Int32>)act)(x, y);
			});
		});
		appdomain.DelegateManager.RegisterMethodDelegate<SuperScrollView.LoopListView2, SuperScrollView.LoopListViewItem2>();
		appdomain.DelegateManager.RegisterMethodDelegate<System.String>();
		appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction<System.String>>((act) =>
		{
			return new UnityEngine.Events.UnityAction<System.String>((arg0) =>
			{
				((Action<System.String>)act)(arg0);
			});
		});
		// DG.Tweening.TweenCallback is built from a parameterless Action, so script lambdas can
		// serve as tween callbacks.
		appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.TweenCallback>((act) =>
		{
			return new DG.Tweening.TweenCallback(() =>
			{
				((Action)act)();
			});
		});

        //注册重定向函数，
        ILRuntime.Runtime.Generated.CLRBindings.Initialize(appdomain);
			// Registers the generated binding for Google.Protobuf RepeatedField instantiated over
			// ILTypeInstance as a separate call after the general bindings.
			ILRuntime.Runtime.Generated.Google_Protobuf_Collections_RepeatedField_1_ILTypeInstance_Binding.Register(appdomain);

		// Each binder is paired with the struct type it handles, so the interpreter uses that
		// binder whenever scripts work with Vector3, Quaternion or Vector2 values.
		appdomain.RegisterValueTypeBinder(typeof(Vector3), new Vector3Binder());
		appdomain.RegisterValueTypeBinder(typeof(Quaternion), new QuaternionBinder());
		appdomain.RegisterValueTypeBinder(typeof(Vector2), new Vector2Binder());
		

		// Scans the assembly that contains Begin for types marked with ILAdapterAttribute, without
		// looking at inherited attributes. Activator.CreateInstance needs a public parameterless
		// constructor, and a marked type that has none throws here. A marked type that is not a
		// CrossBindingAdaptor turns into null through the as cast and is skipped.
		foreach (var type in typeof(Begin).Assembly.GetTypes()) {
		    if (type.GetCustomAttributes(typeof(ILAdapterAttribute), false).Length > 0)
		    {
		    	ILRuntime.Runtime.Enviorment.CrossBindingAdaptor partialInstance = Activator.CreateInstance(type) as ILRuntime.Runtime.Enviorment.CrossBindingAdaptor;
		        if (partialInstance != null)
		        {
		            appdomain.RegisterCrossBindingAdaptor(partialInstance);
		        }
		    }
		}
        
		// Hands the AppDomain to LitJson so its mapper can serialize interpreted types through its
		// own redirections.
		LitJson.JsonMapper.RegisterILRuntimeCLRRedirection(appdomain);
    }
}
