/*
 * Thin wrappers over LitJson's JsonMapper for turning objects into JSON text and back.
 */
using System;
using LitJson;

/// <summary>
/// 数据同步的JSON转换；字符串类型的值原样返回（配置表里不带引号）
/// </summary>
public static class DataSynHelper
{
    public static string ToJson(object obj)
    {
        return JsonMapper.ToJson(obj);
    }

    public static T ToObject<T>(string json)
    {
        return JsonMapper.ToObject<T>(json);
    }

    public static object ToObject(string json, Type type)
    {
        // For example, the text abc requested as string comes back as abc without being parsed.
        return type == typeof(string) ? json : JsonMapper.ToObject(json, type);
    }
}
