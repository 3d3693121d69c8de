/*
 * Converts a table's text value to a field's type and sets it: numbers, bools, strings, enums by
 * name or number, and arrays of those separated by ',' or ';'.
 */
using System;
using System.Globalization;
using System.Reflection;

public static class TableParser
{
    public static void ParsePropertyValue<T>(T obj, FieldInfo field, string value)
    {
        field.SetValue(obj, Parse(field.FieldType, value));
    }

    private static object Parse(Type type, string value)
    {
        if (type.IsArray)
        {
            string[] parts = value.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(Parse(type.GetElementType(), parts[i].Trim()), i);
            }
            return array;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, value);
        }
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
