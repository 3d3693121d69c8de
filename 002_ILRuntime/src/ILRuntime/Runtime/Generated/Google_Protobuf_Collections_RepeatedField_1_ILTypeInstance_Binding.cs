/*
 * Lets the ILRuntime interpreter call Google.Protobuf's RepeatedField<ILTypeInstance> directly, by
 * binding its members to static handlers in this class. Register looks up the methods, property
 * accessors, indexer, two fields and the parameterless constructor declared on the closed type,
 * and hands each one to the AppDomain with a matching handler or accessor. Each stack handler
 * follows one protocol. It reads the arguments from the interpreter stack below __esp, starting
 * with the last parameter and ending with the instance. It frees each object slot once that slot
 * has been converted, then makes the real call. A void method returns the base slot; any other
 * method writes its result into that slot and returns the slot above it. The field accessors and
 * the two factory lambdas work on plain boxed objects, not on stack slots.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Holds only static members and keeps no state between calls. Each handler depends only on the
    /// stack slots it is given and on the AppDomain it reaches through the interpreter argument.
    /// </summary>
    internal class Google_Protobuf_Collections_RepeatedField_1_ILTypeInstance_Binding
    {
        /// <summary>
        /// Binds each reflected member of RepeatedField&lt;ILTypeInstance&gt; to its handler on the
        /// given AppDomain. Lookups match exact parameter type lists. That is what keeps the two
        /// Add overloads apart (a single item, Add_3, versus an IEnumerable, Add_11), and likewise
        /// the two Equals overloads (object, Equals_13, versus RepeatedField, Equals_15).
        /// </summary>
        public unsafe static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits every lookup to members declared on the closed RepeatedField
            // type itself, so inherited members are not matched. Public leaves out non-public
            // members, and this also applies to the array and count field lookups further down.
            // Instance and Static together let a member of either kind be found with the same
            // flags.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            // The closed generic type whose members are bound here. Every cast in the handlers
            // below uses this exact type, so a handler only works on lists whose element type is
            // ILTypeInstance.
            Type typeFromHandle = typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>);
            // One variable serves every method lookup. Each result is registered right after it is
            // assigned, so overwriting it on the next lookup loses nothing.
            MethodInfo def;
            // With a null Binder and null modifiers, the default binder picks the overload whose
            // parameters match this Type array. Here that is a CodedInputStream followed by a
            // FieldCodec of ILTypeInstance.
            def = typeFromHandle.GetMethod("AddEntriesFrom", flag, (Binder)null, new Type[] {
                    typeof(global::Google.Protobuf.CodedInputStream),
                    typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            // The handler reads three stack slots: the instance, the input stream and the codec.
            app.RegisterCLRMethodRedirection(def, AddEntriesFrom_0);
            // CalculateSize takes only the codec, so its handler reads two slots and returns an
            // int result.
            def = typeFromHandle.GetMethod("CalculateSize", flag, (Binder)null, new Type[] {
                    typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, CalculateSize_1);
            // WriteTo mirrors AddEntriesFrom, taking an output stream in place of the input
            // stream.
            def = typeFromHandle.GetMethod("WriteTo", flag, (Binder)null, new Type[] {
                    typeof(global::Google.Protobuf.CodedOutputStream),
                    typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, WriteTo_2);
            // This is the single-item Add. The IEnumerable overload of the same name is looked up
            // separately further down.
            def = typeFromHandle.GetMethod("Add", flag, (Binder)null, new Type[] {
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Add_3);
            // An empty Type array selects the parameterless overload.
            def = typeFromHandle.GetMethod("Clear", flag, (Binder)null, new Type[] {
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Clear_4);
            def = typeFromHandle.GetMethod("Contains", flag, (Binder)null, new Type[] {
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Contains_5);
            // CopyTo's second parameter is an Int32, which the handler reads straight from the
            // slot value rather than through ToObject.
            def = typeFromHandle.GetMethod("CopyTo", flag, (Binder)null, new Type[] {
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance[]),
                    typeof(System.Int32)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, CopyTo_6);
            def = typeFromHandle.GetMethod("Remove", flag, (Binder)null, new Type[] {
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Remove_7);
            // Properties are bound through their accessor methods, so the Count getter is looked
            // up by its accessor name, get_Count.
            def = typeFromHandle.GetMethod("get_Count", flag, (Binder)null, new Type[] {
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, get_Count_8);
            // The IsReadOnly getter, bound the same way as get_Count.
            def = typeFromHandle.GetMethod("get_IsReadOnly", flag, (Binder)null, new Type[] {
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, get_IsReadOnly_9);
            // AddRange and the Add overload below take the same IEnumerable parameter type but are
            // registered separately, each with its own handler.
            def = typeFromHandle.GetMethod("AddRange", flag, (Binder)null, new Type[] {
                    typeof(global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, AddRange_10);
            // Same name as the single-item Add above. The IEnumerable parameter type is what makes
            // this lookup return the other overload.
            def = typeFromHandle.GetMethod("Add", flag, (Binder)null, new Type[] {
                    typeof(global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Add_11);
            def = typeFromHandle.GetMethod("GetEnumerator", flag, (Binder)null, new Type[] {
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, GetEnumerator_12);
            // Equals(object) is looked up here. Equals(RepeatedField) is looked up by its own
            // parameter type a few lines down.
            def = typeFromHandle.GetMethod("Equals", flag, (Binder)null, new Type[] {
                    typeof(System.Object)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Equals_13);
            def = typeFromHandle.GetMethod("GetHashCode", flag, (Binder)null, new Type[] {
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, GetHashCode_14);
            def = typeFromHandle.GetMethod("Equals", flag, (Binder)null, new Type[] {
                    typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Equals_15);
            def = typeFromHandle.GetMethod("IndexOf", flag, (Binder)null, new Type[] {
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, IndexOf_16);
            def = typeFromHandle.GetMethod("Insert", flag, (Binder)null, new Type[] {
                    typeof(System.Int32),
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, Insert_17);
            def = typeFromHandle.GetMethod("RemoveAt", flag, (Binder)null, new Type[] {
                    typeof(System.Int32)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, RemoveAt_18);
            // The indexer is bound through its accessor methods: get_Item for reads and set_Item
            // for writes. The lookup that follows binds set_Item.
            def = typeFromHandle.GetMethod("get_Item", flag, (Binder)null, new Type[] {
                    typeof(System.Int32)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, get_Item_19);
            def = typeFromHandle.GetMethod("set_Item", flag, (Binder)null, new Type[] {
                    typeof(System.Int32),
                    typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance)
                    }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(def, set_Item_20);
            // Field access is bound separately from methods: each field gets a getter and a setter
            // that work on boxed objects.
            FieldInfo field;
            // The array field is looked up with the same Public flags as the methods, so only a
            // public field of this name matches.
            field = typeFromHandle.GetField("array", flag);
            app.RegisterCLRFieldGetter(field, get_array_0);
            app.RegisterCLRFieldSetter(field, set_array_0);
            // The count field is bound the same way as array, with its own getter and setter pair.
            field = typeFromHandle.GetField("count", flag);
            app.RegisterCLRFieldGetter(field, get_count_1);
            app.RegisterCLRFieldSetter(field, set_count_1);
            // Supplies a factory that builds an empty list with the parameterless constructor, for
            // use when the AppDomain needs a default instance of this type.
            app.RegisterCLRCreateDefaultInstance(typeFromHandle, () => new global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>());
            // Supplies an array factory: s is the requested length. For example, s = 4 gives an
            // array of four null list references, because the lambda allocates the array but
            // creates no lists.
            app.RegisterCLRCreateArrayInstance(typeFromHandle, (s) => new global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>[s]);
            ConstructorInfo constructorInfo;
            // An empty Type array selects the parameterless constructor. Ctor_0 handles
            // script-side construction, while the lambda above covers default instances.
            constructorInfo = typeFromHandle.GetConstructor(flag, (Binder)null, new Type[] {
                }, (ParameterModifier[])null);
            app.RegisterCLRMethodRedirection(constructorInfo, Ctor_0);
        }

        /// <summary>
        /// Slot layout for this call: __esp - 3 holds the list, __esp - 2 the input stream and
        /// __esp - 1 the codec. The method is void, so the handler returns __ret with nothing
        /// written, which drops all three slots.
        /// </summary>
        static unsafe StackObject* AddEntriesFrom_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // The AppDomain is needed by StackObject.ToObject to turn each slot back into a CLR
            // object.
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // __ret is the lowest argument slot, the one holding the instance. Everything from
            // there upward is consumed by this call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            // Arguments are read from the top down, so the last parameter, the codec, sits
            // directly below __esp.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The slot's object is passed through CheckCLRTypes for the FieldCodec type before the
            // cast, and the cast fails if the slot holds something else.
            global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance> @codec = (global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            // The slot is freed as soon as its value is held in a local, before the next slot is
            // read.
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.CodedInputStream @input = (global::Google.Protobuf.CodedInputStream)typeof(global::Google.Protobuf.CodedInputStream).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            // The instance is read last because it sits at the bottom of the argument block.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // All argument slots are freed before this call, so an exception thrown by the
            // protobuf call leaves none of them held.
            instance_of_this_method.AddEntriesFrom(@input, @codec);

            return __ret;
        }

        /// <summary>
        /// Two slots: the list at __esp - 2 and the codec at __esp - 1. The int result replaces the
        /// list slot.
        /// </summary>
        static unsafe StackObject* CalculateSize_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The same slot, __esp - 2, serves as the instance slot and then as the result slot,
            // which is why the instance is read before the result is written.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance> @codec = (global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // CalculateSize works out the encoded size of the elements using the supplied codec.
            var result_of_this_method = instance_of_this_method.CalculateSize(@codec);

            // The result is written as an Integer straight into the stack slot. Returning __ret +
            // 1 leaves exactly one slot, the result, above the caller's base. For example, with
            // __esp = base + 2, the result goes to base and the new top is base + 1.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Same three-slot layout as AddEntriesFrom_0, with a CodedOutputStream in the middle slot.
        /// Nothing is returned.
        /// </summary>
        static unsafe StackObject* WriteTo_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance> @codec = (global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.FieldCodec<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.CodedOutputStream @output = (global::Google.Protobuf.CodedOutputStream)typeof(global::Google.Protobuf.CodedOutputStream).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Writes the elements to the output stream through the codec. No result value is
            // pushed.
            instance_of_this_method.WriteTo(@output, @codec);

            return __ret;
        }

        /// <summary>
        /// Two slots: the list at __esp - 2 and the item at __esp - 1. Void, so both slots are
        /// dropped.
        /// </summary>
        static unsafe StackObject* Add_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance @item = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The item went through CheckCLRTypes for ILTypeInstance before the cast, so only an
            // ILTypeInstance or null reaches Add.
            instance_of_this_method.Add(@item);

            return __ret;
        }

        /// <summary>
        /// The instance is the only argument, so __ret and the instance pointer are the same slot,
        /// __esp - 1.
        /// </summary>
        static unsafe StackObject* Clear_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // After the call the stack top falls back to the instance slot, since Clear returns
            // nothing.
            instance_of_this_method.Clear();

            return __ret;
        }

        /// <summary>
        /// Returns the bool result as an Integer slot: 1 when the item is found, 0 otherwise.
        /// </summary>
        static unsafe StackObject* Contains_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance @item = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.Contains(@item);

            __ret->ObjectType = ObjectTypes.Integer;
            // The interpreter stack has no separate bool representation here, so true and false
            // are stored as 1 and 0 in the Value field.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Three slots: the list at __esp - 3, the target array at __esp - 2 and the start index at
        /// __esp - 1.
        /// </summary>
        static unsafe StackObject* CopyTo_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // An Int32 argument is stored inline in the slot's Value, so it is read directly. Free
            // is not called on this slot, unlike the slots converted through ToObject.
            System.Int32 @arrayIndex = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance[] @array = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance[])typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Copies the list's elements into array beginning at arrayIndex. For example, with
            // arrayIndex = 2 and three elements, positions 2, 3 and 4 are filled.
            instance_of_this_method.CopyTo(array, arrayIndex);

            return __ret;
        }

        /// <summary>
        /// Returns 1 if the item was found and removed, 0 if not, using the same two-slot layout as
        /// Contains_5.
        /// </summary>
        static unsafe StackObject* Remove_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance @item = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.Remove(@item);

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Reads the list's Count and replaces the instance slot with it as an Integer. For
        /// example, a list of five elements leaves Value = 5 at __ret.
        /// </summary>
        static unsafe StackObject* get_Count_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.Count;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// IsReadOnly is encoded like the other bool results, as 1 or 0 in an Integer slot.
        /// </summary>
        static unsafe StackObject* get_IsReadOnly_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.IsReadOnly;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Two slots: the list and an IEnumerable of ILTypeInstance. The argument must pass the
        /// IEnumerable cast after CheckCLRTypes.
        /// </summary>
        static unsafe StackObject* AddRange_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance> @values = (global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Appends every element of values to the list. Nothing is returned.
            instance_of_this_method.AddRange(@values);

            return __ret;
        }

        /// <summary>
        /// Handler for the Add overload that takes an IEnumerable. It is kept apart from Add_3 only
        /// by the registered parameter types, while the stack layout is the same.
        /// </summary>
        static unsafe StackObject* Add_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance> @values = (global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::System.Collections.Generic.IEnumerable<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Calls the IEnumerable overload of Add, since @values has that static type.
            instance_of_this_method.Add(@values);

            return __ret;
        }

        /// <summary>
        /// The enumerator is an object result, so it goes onto the managed object stack rather than
        /// into the slot's Value.
        /// </summary>
        static unsafe StackObject* GetEnumerator_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.GetEnumerator();
            // The result is checked as a plain object so that the adaptor test below applies to
            // whatever runtime type GetEnumerator returned.
            object obj_result_of_this_method = result_of_this_method;
            // When the returned object is a cross-binding adaptor, the script gets the interpreted
            // instance the adaptor wraps (its ILInstance) rather than the adaptor object itself.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            // Otherwise the CLR object is pushed as it is. PushObject writes it at __ret and
            // returns the new stack top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Equals(object): the argument is converted with CheckCLRTypes for object, so any value is
        /// accepted. The bool result is stored as 1 or 0.
        /// </summary>
        static unsafe StackObject* Equals_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            object obj = (object)typeof(object).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Dispatches to Equals(object) because obj is statically typed as object. Equals_15
            // covers the RepeatedField overload.
            var result_of_this_method = instance_of_this_method.Equals(obj);

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Single-slot call: the instance slot is overwritten with the hash code as an Integer.
        /// </summary>
        static unsafe StackObject* GetHashCode_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.GetHashCode();

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Equals(RepeatedField): both the argument and the instance are cast to the same closed
        /// list type, and the result is stored as 1 or 0.
        /// </summary>
        static unsafe StackObject* Equals_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> @other = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // @other has the RepeatedField static type, so this resolves to the typed Equals
            // overload rather than Equals(object).
            var result_of_this_method = instance_of_this_method.Equals(@other);

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Returns the item's position as an Integer. A not-found result from IndexOf, which is -1
        /// under the IList contract, passes through unchanged.
        /// </summary>
        static unsafe StackObject* IndexOf_16(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance @item = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.IndexOf(@item);

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Three slots: the list at __esp - 3, the index at __esp - 2 (inline int) and the item at
        /// __esp - 1. Void, so all three are dropped.
        /// </summary>
        static unsafe StackObject* Insert_17(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance @item = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The index is read inline from Value and is not freed, matching how int arguments are
            // handled in the other handlers.
            System.Int32 @index = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Range checking of index is left to RepeatedField.Insert, and any exception it throws
            // propagates out of this handler.
            instance_of_this_method.Insert(@index, @item);

            return __ret;
        }

        /// <summary>
        /// Two slots: the list and an inline int index. The index is never converted through
        /// ToObject.
        /// </summary>
        static unsafe StackObject* RemoveAt_18(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Int32 @index = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.RemoveAt(@index);

            return __ret;
        }

        /// <summary>
        /// Two slots: the list and an inline index. The element returned is an object, so it is
        /// pushed onto the managed stack at __ret.
        /// </summary>
        static unsafe StackObject* get_Item_19(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Int32 @index = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Indexer read, where range checking is done by RepeatedField's own get_Item.
            var result_of_this_method = instance_of_this_method[@index];

            // The returned element is pushed as it is. Unlike GetEnumerator_12, there is no
            // adaptor check here.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Indexer write, with three slots: the list at __esp - 3, the index at __esp - 2 and the
        /// new value at __esp - 1. Computing __ret before the AppDomain makes no difference, since
        /// neither depends on the other.
        /// </summary>
        static unsafe StackObject* set_Item_20(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ILRuntime.Runtime.Intepreter.ILTypeInstance value = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance)typeof(global::ILRuntime.Runtime.Intepreter.ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // Inline int index, read directly and not freed.
            int index = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance> instance_of_this_method = (global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)typeof(global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Writes through RepeatedField's indexer setter and returns the base slot, dropping
            // all three arguments.
            instance_of_this_method[index] = value;
            return __ret;
        }

        /// <summary>
        /// Field getter used by the AppDomain: casts the boxed instance to the closed list type and
        /// returns its array field as an object.
        /// </summary>
        static object get_array_0(ref object o)
        {
            return ((global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)o).array;
        }

        /// <summary>
        /// Field setter: the cast to ILTypeInstance[] throws InvalidCastException for any other
        /// array type, while null passes through the cast unchanged.
        /// </summary>
        static void set_array_0(ref object o, object v)
        {
            ((global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)o).array = (global::ILRuntime.Runtime.Intepreter.ILTypeInstance[])v;
        }

        /// <summary>
        /// Returns the count field boxed as an object, so the caller receives a boxed Int32.
        /// </summary>
        static object get_count_1(ref object o)
        {
            return ((global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)o).count;
        }

        /// <summary>
        /// The value must be a boxed Int32: unboxing any other type throws InvalidCastException,
        /// and unboxing null throws NullReferenceException.
        /// </summary>
        static void set_count_1(ref object o, object v)
        {
            ((global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>)o).count = (System.Int32)v;
        }

        /// <summary>
        /// The constructor takes no arguments, so __ret equals __esp and the new list is pushed
        /// into the next free slot. For example, if the top is base, the list ends up at base and
        /// base + 1 is returned.
        /// </summary>
        static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            // Creates an empty RepeatedField using the parameterless constructor, the same one the
            // default-instance factory in Register uses.
            var result_of_this_method = new global::Google.Protobuf.Collections.RepeatedField<ILRuntime.Runtime.Intepreter.ILTypeInstance>();

            // PushObject stores the new list on the managed object stack and returns the stack top
            // one slot above __ret.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
