/*
 * Builds an object of type T and fills each public field from the XML attribute of the same name,
 * converting the text through TableParser.ParsePropertyValue. The two overloads do the same work,
 * one for a SecurityElement and one for an XmlElement. A field with no attribute, or with an empty
 * value, keeps the default its parameterless constructor gave it. A value that fails to convert is
 * logged to the console and skipped, so one bad attribute does not stop the remaining fields from
 * loading.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Security;

public class XmlHelper
{
    public static T GreateAndSetValue<T>(SecurityElement node)
    {
        Type type = typeof(T);
        // CreateInstance<T> requires a public parameterless constructor on T; without one it
        // throws before any field is read.
        T newT = System.Activator.CreateInstance<T>();
        FieldInfo[] fieldInfos = type.GetFields();
        for (int i = 0; i < fieldInfos.Length; i++)
        {
            string nodeName = string.Format("{0}", fieldInfos[i].Name);
            if (!string.IsNullOrEmpty(nodeName))
            {
                string strValue = node.Attribute(nodeName);
                if (!string.IsNullOrEmpty(strValue))
                {
                    try
                    {
                        TableParser.ParsePropertyValue(newT, fieldInfos[i], strValue);
                    }
                    catch (System.Exception e)
                    {
                        Console.WriteLine(string.Format("XML读取错误：对象类型({2}) => 属性名({0}) => 属性类型({3}) => 属性值({1})", fieldInfos[i].Name, strValue, typeof(T), fieldInfos[i].FieldType));
                    }

                }
            }

        }
        return newT;
    }

    public static T GreateAndSetValue<T>(XmlElement node) 
    {
        Type type = typeof(T);
        T newT = System.Activator.CreateInstance<T>();
        FieldInfo[] fieldInfos = type.GetFields();
        for (int i = 0; i < fieldInfos.Length; i++)
        {
            string nodeName = string.Format("{0}", fieldInfos[i].Name);
            if (!string.IsNullOrEmpty(nodeName))
            {
                // GetAttribute returns an empty string for a missing attribute, and the check
                // below treats that the same as having no value.
                string strValue = node.GetAttribute(nodeName);
                if (!string.IsNullOrEmpty(strValue))
                {
                    try
                    {
                        TableParser.ParsePropertyValue(newT, fieldInfos[i], strValue);
                    }
                    catch (System.Exception e)
                    {
                        Console.WriteLine(string.Format("XML读取错误：对象类型({2}) => 属性名({0}) => 属性类型({3}) => 属性值({1})", fieldInfos[i].Name, strValue, typeof(T), fieldInfos[i].FieldType));
                    }
                    
                }
            }

        }
        return newT;
    }
}
