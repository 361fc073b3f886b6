/*
 * Parses strings into primitive values by target type, tests and subtracts boxed numbers by their
 * runtime type, classifies reflection types, and indexes FieldInfo arrays by name.
 * ToPrimitiveValue chooses a parser by comparing the requested type with cached Type objects.
 * IsValueLargeThenZero and ValueMinus both branch on the runtime type of their first argument.
 * ArrayToDic builds the name map that GetFieldByName reads from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class FieldTypeHelper
{
    /// <summary>
    /// Cached Type instances that the type checks compare against with ==.
    /// </summary>
    private static Type objectType = typeof(object);
    private static Type int32Type = typeof(Int32);
    private static Type floatType = typeof(float);
    private static Type strType = typeof(string);
    private static Type boolType = typeof(bool);
    private static Type doubleType = typeof(double);
    private static Type longType = typeof(long);

    public FieldTypeHelper()
    {
    }

    /// <summary>
    /// 根据类型将字符串转换为对应的值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static object ToPrimitiveValue(System.Type type, string value)
    {
        try
        {
            if (type == int32Type)
            {
                return int.Parse(value);
            }
            else if (type == floatType)
            {
                // The invariant culture makes "1.5" parse the same way whatever the device locale
                // is.
                return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (type == strType)
            {
                return value;
            }
            else if (type == boolType)
            {
                return bool.Parse(value);
            }
            else if (type == doubleType)
            {
                return double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (type == longType)
            {
                return long.Parse(value);
            }

            // Any type without its own branch, such as an enum or short, is parsed as int, so the
            // boxed result is an int and not the requested type.
            return int.Parse(value);
        }
        catch (System.Exception ex)
        {
            // When parsing fails, the error is logged and the raw string is returned, so the
            // caller gets a string instead of the requested type. For example, Int32 with "abc"
            // returns "abc".
            OutLog.LogError("FieldTypeHelper.ToPrimitiveValue转换类型错误，Type:", type, "，Value:", value);
            return value;
        }
    }
    #region 值的类型判断

    /// <summary>
    /// A null sourceValue throws at GetType. Runtime types other than int, float, double and long
    /// (for example short or decimal) leave isLarge false.
    /// </summary>
    public static bool IsValueLargeThenZero(System.Object sourceValue)
    {
        System.Type type = sourceValue.GetType();
        bool isLarge = false;
        if (type == int32Type)
        {
            isLarge = (int)sourceValue > 0;
        }
        else if (type == floatType)
        {
            isLarge = (float)sourceValue > 0f;

        }
        else if (type == doubleType)
        {
            isLarge = (double)sourceValue > 0d;
        }
        else if (type == longType)
        {
            isLarge = (long)sourceValue > 0L;
        }
        return isLarge;
    }
    /// <summary>
    /// targetValue is unboxed as the source's runtime type, so both values must box the same type.
    /// An int 5 minus an int 3 gives a boxed int 2, while an int minus a boxed long throws
    /// InvalidCastException. Unsupported source types return null.
    /// </summary>
    public static System.Object ValueMinus(System.Object sourceValue, System.Object targetValue)
    {
        System.Type type = sourceValue.GetType();
        System.Object resultValue = null;
        if (type == typeof(int))
        {
            int valueTemp = (int)sourceValue - (int)targetValue;
            resultValue = valueTemp;
        }
        else if (type == typeof(float))
        {
            float valueTemp = (float)sourceValue - (float)targetValue;
            resultValue = valueTemp;
        }
        else if (type == typeof(double))
        {
            double valueTemp = (double)sourceValue - (double)targetValue;
            resultValue = valueTemp;
        }
        else if (type == typeof(long))
        {
            long valueTemp = (long)sourceValue - (long)targetValue;
            resultValue = valueTemp;
        }

        return resultValue;
    }
    #endregion


    #region 属性类型判断
    public static bool isPrimitive(System.Type type)
    {
        // Enums and string count as primitive here, in addition to the CLR primitive types.
        return type.IsEnum || type.IsPrimitive || type == typeof(string);
    }
    public static bool isList(System.Type type)
    {
        // The interface name lookup ignores case. Arrays implement IList, so they count as lists
        // too.
        return type.GetInterface("IList", true) != null;
    }
    public static bool isHashtable(System.Type type)
    {

        // Matches only the exact Hashtable type. Subclasses do not match.
        return type == typeof(System.Collections.Hashtable) && (type.IsGenericType == false);
    }
    public static bool isDictionary(System.Type type)
    {

        // True for Hashtable as well as generic dictionaries, because both implement IDictionary.
        return type.GetInterface("IDictionary", true) != null;
    }


    #endregion
    public static FieldInfo GetFieldByName(Dictionary<string, FieldInfo> fieldDic, string fieldName)
    {
        FieldInfo fInfo = null;
        // A missing name returns null instead of throwing.
        if (fieldDic.ContainsKey(fieldName))
        {
            fInfo = fieldDic[fieldName];
        }
        return fInfo;
    }

    public static Dictionary<string, FieldInfo> ArrayToDic(FieldInfo[] fieldArray)
    {
        Dictionary<string, FieldInfo> fieldDic = new Dictionary<string, FieldInfo>();
        // If two fields share a name, the later one in the array replaces the earlier one.
        fieldArray.ForEach((item) =>
        {
            fieldDic[item.Name] = item;
        });
        return fieldDic;
    }
}
