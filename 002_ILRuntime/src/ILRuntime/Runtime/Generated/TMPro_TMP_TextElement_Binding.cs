/*
 * Lets interpreted script code read and write the public int field id on TMP_TextElement through
 * typed delegates that Register hands to the AppDomain.
 */
using System;
using System.Reflection;
using TMPro;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.Runtime.Generated
{
    unsafe class TMPro_TMP_TextElement_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo field;
            Type type = typeof(TMPro.TMP_TextElement);

            field = type.GetField("id", flag);
            app.RegisterCLRFieldGetter(field, get_id_0);
            app.RegisterCLRFieldSetter(field, set_id_0);

        }



        static object get_id_0(ref object o)
        {
            return ((TMPro.TMP_TextElement)o).id;
        }
        /// <summary>
        /// v must be a boxed int exactly; any other boxed numeric type, such as a long, throws
        /// InvalidCastException on unboxing.
        /// </summary>
        static void set_id_0(ref object o, object v)
        {
            ((TMPro.TMP_TextElement)o).id = (System.Int32)v;
        }

    }
}
