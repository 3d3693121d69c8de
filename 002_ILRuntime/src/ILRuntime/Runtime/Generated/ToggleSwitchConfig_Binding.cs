/*
 * Exposes twelve public fields of ToggleSwitchConfig to interpreted script code by registering a
 * getter and a setter delegate for each field with the AppDomain. Register must run before script
 * code touches these fields, so that access goes through the typed delegates below. Each getter
 * casts the object to ToggleSwitchConfig and returns the field as object, boxing int, Color and
 * Vector2 values. Each setter casts the incoming object back to the field's exact type and writes
 * it into that instance.
 */
using System;
using ILRuntime.Runtime.Enviorment;
using UnityEngine;

namespace ILRuntime.Runtime.Generated
{
class ToggleSwitchConfig_Binding
{
    public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
    {
        // DeclaredOnly limits lookups to fields declared on ToggleSwitchConfig itself, so GetField
        // returns null for a field inherited from a base class.
        System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
        System.Reflection.FieldInfo field;
        Type type = typeof(global::ToggleSwitchConfig);
        // The single field variable is reused: each GetField result is registered with its getter
        // and setter before the next lookup overwrites it. The numeric suffix on each accessor
        // pair counts the fields from 0 to 11 in this order.
        field = type.GetField("bg", flag);
        app.RegisterCLRFieldGetter(field, get_bg_0);
        app.RegisterCLRFieldSetter(field, set_bg_0);
        field = type.GetField("check", flag);
        app.RegisterCLRFieldGetter(field, get_check_1);
        app.RegisterCLRFieldSetter(field, set_check_1);
        field = type.GetField("toFontSize", flag);
        app.RegisterCLRFieldGetter(field, get_toFontSize_2);
        app.RegisterCLRFieldSetter(field, set_toFontSize_2);
        field = type.GetField("toColor", flag);
        app.RegisterCLRFieldGetter(field, get_toColor_3);
        app.RegisterCLRFieldSetter(field, set_toColor_3);
        field = type.GetField("toOutlineColor", flag);
        app.RegisterCLRFieldGetter(field, get_toOutlineColor_4);
        app.RegisterCLRFieldSetter(field, set_toOutlineColor_4);
        field = type.GetField("toOutline_offset", flag);
        app.RegisterCLRFieldGetter(field, get_toOutline_offset_5);
        app.RegisterCLRFieldSetter(field, set_toOutline_offset_5);
        field = type.GetField("sourceFontSize", flag);
        app.RegisterCLRFieldGetter(field, get_sourceFontSize_6);
        app.RegisterCLRFieldSetter(field, set_sourceFontSize_6);
        field = type.GetField("sourceColor", flag);
        app.RegisterCLRFieldGetter(field, get_sourceColor_7);
        app.RegisterCLRFieldSetter(field, set_sourceColor_7);
        field = type.GetField("outlineColor", flag);
        app.RegisterCLRFieldGetter(field, get_outlineColor_8);
        app.RegisterCLRFieldSetter(field, set_outlineColor_8);
        field = type.GetField("outline_offset", flag);
        app.RegisterCLRFieldGetter(field, get_outline_offset_9);
        app.RegisterCLRFieldSetter(field, set_outline_offset_9);
        field = type.GetField("fromIndex", flag);
        app.RegisterCLRFieldGetter(field, get_fromIndex_10);
        app.RegisterCLRFieldSetter(field, set_fromIndex_10);
        field = type.GetField("toIndex", flag);
        app.RegisterCLRFieldGetter(field, get_toIndex_11);
        app.RegisterCLRFieldSetter(field, set_toIndex_11);
    }


    /// <summary>
    /// o must hold a ToggleSwitchConfig, or the cast throws InvalidCastException; a null o passes
    /// the cast, but reading the field then throws NullReferenceException.
    /// </summary>
    static object get_bg_0(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).bg;
    }
    /// <summary>
    /// Sprite is a reference type, so a null v is accepted and clears the field.
    /// </summary>
    static void set_bg_0(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).bg = (UnityEngine.Sprite)v;
    }
    static object get_check_1(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).check;
    }
    static void set_check_1(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).check = (UnityEngine.Sprite)v;
    }
    static object get_toFontSize_2(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).toFontSize;
    }
    /// <summary>
    /// The unboxing cast needs v to be a boxed int exactly; a boxed long or float throws
    /// InvalidCastException rather than being converted.
    /// </summary>
    static void set_toFontSize_2(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).toFontSize = (System.Int32)v;
    }
    static object get_toColor_3(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).toColor;
    }
    /// <summary>
    /// Color is a struct, so a null v throws NullReferenceException on unboxing instead of
    /// resetting the field.
    /// </summary>
    static void set_toColor_3(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).toColor = (UnityEngine.Color)v;
    }
    static object get_toOutlineColor_4(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).toOutlineColor;
    }
    static void set_toOutlineColor_4(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).toOutlineColor = (UnityEngine.Color)v;
    }
    /// <summary>
    /// The returned Vector2 is a boxed copy, so changing it leaves the field untouched; only the
    /// matching setter writes the field.
    /// </summary>
    static object get_toOutline_offset_5(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).toOutline_offset;
    }
    static void set_toOutline_offset_5(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).toOutline_offset = (UnityEngine.Vector2)v;
    }
    static object get_sourceFontSize_6(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).sourceFontSize;
    }
    static void set_sourceFontSize_6(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).sourceFontSize = (System.Int32)v;
    }
    static object get_sourceColor_7(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).sourceColor;
    }
    static void set_sourceColor_7(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).sourceColor = (UnityEngine.Color)v;
    }
    static object get_outlineColor_8(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).outlineColor;
    }
    static void set_outlineColor_8(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).outlineColor = (UnityEngine.Color)v;
    }
    static object get_outline_offset_9(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).outline_offset;
    }
    static void set_outline_offset_9(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).outline_offset = (UnityEngine.Vector2)v;
    }
    /// <summary>
    /// fromIndex and toIndex are stored as given; neither accessor checks their range or their
    /// order relative to each other.
    /// </summary>
    static object get_fromIndex_10(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).fromIndex;
    }
    static void set_fromIndex_10(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).fromIndex = (System.Int32)v;
    }
    static object get_toIndex_11(ref object o)
    {
        return ((global::ToggleSwitchConfig)o).toIndex;
    }
    static void set_toIndex_11(ref object o, object v)
    {
        ((global::ToggleSwitchConfig)o).toIndex = (System.Int32)v;
    }
}
}
