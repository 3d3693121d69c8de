/*
 * Registers a redirection for the generic TweenSettingsExtensions.SetDelay, closed over Tweener,
 * so interpreted calls reach SetDelay_0. Register first groups every public generic method
 * definition of the type by name. It then scans the SetDelay group for the overload whose return
 * and parameter types fit, closes that overload over Tweener and registers it.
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
    unsafe partial class DG_Tweening_TweenSettingsExtensions_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            Type type = typeof(DG.Tweening.TweenSettingsExtensions);
            MethodBase method;
            Type[] genericType;
            // Keys are method names and values are every generic definition with that name,
            // because overloads share one name.
            Dictionary<string, List<MethodInfo>> genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> lst = null;                    
            foreach(var m in type.GetMethods())
            {
                if(m.IsGenericMethodDefinition)
                {
                    if (!genericMethods.TryGetValue(m.Name, out lst))
                    {
                        lst = new List<MethodInfo>();
                        genericMethods[m.Name] = lst;
                    }
                    lst.Add(m);
                }
            }
            // The single type argument is bound to Tweener.
            genericType = new Type[] {typeof(DG.Tweening.Tweener)};
            if (genericMethods.TryGetValue("SetDelay", out lst))
            {
                foreach(var m in lst)
                {
                    // The check takes the type arguments, then the expected return type Tweener,
                    // then the parameter types Tweener and float.
                    if(m.MatchGenericParameters(genericType, typeof(DG.Tweening.Tweener), typeof(DG.Tweening.Tweener), typeof(System.Single)))
                    {
                        method = m.MakeGenericMethod(genericType);
                        app.RegisterCLRMethodRedirection(method, SetDelay_0);
                        // Only the first matching overload is registered. If no overload matches,
                        // or no generic SetDelay exists, nothing is registered.
                        break;
                    }
                }
            }

        }



    }
}
