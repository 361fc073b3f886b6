/*
 * Static helpers for LitJson serialization and JSON-based cloning, UTF-8 byte conversion, zlib
 * compression of text, Base64 text encoding, and a recursive search of a transform hierarchy by
 * name.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using LitJson;
using UnityEngine;

public static class Util
{
    public static string ToJson(object obj)
    {
        return JsonMapper.ToJson(obj);
    }

    public static T ToObject<T>(this string json)
    {
        return JsonMapper.ToObject<T>(json);
    }

    /// <summary>
    /// 经JSON深拷贝
    /// </summary>
    public static T Clone<T>(T obj)
    {
        // Only what LitJson writes and reads survives the copy; the result is a new object built
        // from the JSON text.
        return ToObject<T>(ToJson(obj));
    }

    public static string bytesToString(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    public static byte[] stringToBytes(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    /// <summary>
    /// UTF-8文本压缩为zlib格式
    /// </summary>
    public static byte[] Compress(string str)
    {
        using (MemoryStream output = new MemoryStream())
        {
            // The zlib stream must be disposed before ToArray so its last compressed block and
            // checksum are flushed into output; the nested using enforces that order.
            using (ZLibStream zlib = new ZLibStream(output, CompressionLevel.Optimal))
            {
                byte[] bytes = stringToBytes(str);
                zlib.Write(bytes, 0, bytes.Length);
            }
            return output.ToArray();
        }
    }

    public static string Decompress(byte[] bytes)
    {
        using (ZLibStream zlib = new ZLibStream(new MemoryStream(bytes), CompressionMode.Decompress))
        using (StreamReader reader = new StreamReader(zlib, Encoding.UTF8))
        {
            // Reads the whole decompressed stream as UTF-8 text, reversing Compress.
            return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// 设置文件编码：UTF-8文本的Base64
    /// </summary>
    public static string Encode(string str)
    {
        return Convert.ToBase64String(stringToBytes(str));
    }

    public static string Decode(string str)
    {
        return bytesToString(Convert.FromBase64String(str));
    }

    /// <summary>
    /// 在子孙节点中按名字查找骨骼节点
    /// </summary>
    public static Transform FindSkeletonInChildren(Transform parent, string name)
    {
        // Depth-first: a child's whole subtree is searched before its next sibling, so the first
        // match in that order wins; parent itself is never compared, and null means no match.
        foreach (Transform child in parent)
        {
            if (child.name == name) return child;
            Transform found = FindSkeletonInChildren(child, name);
            if (found != null) return found;
        }
        return null;
    }
}
