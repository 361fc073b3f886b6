/*
 * String helpers for config text: an empty-string test, file names from paths, and parsers that
 * split two-level delimited text into points, vectors or nested enum lists. The point and vector
 * parsers all go through the private Split, which yields one integer array per item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class StringUtil
{
    public static bool isEmpty(string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// 路径中的文件名（含扩展名）
    /// </summary>
    public static string GetFileName(string path)
    {
        // With no slash, LastIndexOf gives -1 and the whole path is returned. A trailing slash
        // gives an empty string.
        return path.Substring(path.LastIndexOf('/') + 1);
    }

    /// <summary>
    /// "1_2|3_4"（各项以split1分隔，项内以split2分隔）-> 每项的数值数组
    /// </summary>
    static List<int[]> Split(string str, char split1, char split2)
    {
        List<int[]> list = new List<int[]>();
        if (string.IsNullOrEmpty(str)) return list;
        // Empty outer items are dropped, so "1_2||3_4|" gives two items. Inner parts are kept as
        // they are, so int.Parse throws on text like "1__2".
        foreach (string item in str.Split(new[] { split1 }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(Array.ConvertAll(item.Split(split2), int.Parse));
        }
        return list;
    }

    public static List<Point2> StringToPoint2(string str, char split1, char split2)
    {
        // Each item needs at least two numbers; any extra ones are ignored.
        return Split(str, split1, split2).ConvertAll(a => new Point2(a[0], a[1]));
    }

    public static List<Point3> StringToPoint3(string str, char split1, char split2)
    {
        return Split(str, split1, split2).ConvertAll(a => new Point3(a[0], a[1], a[2]));
    }

    public static List<Vector2> StringToVector2(string str, char split1, char split2)
    {
        return Split(str, split1, split2).ConvertAll(a => new Vector2(a[0], a[1]));
    }

    /// <summary>
    /// "1,2|3,4" -> [[1,2],[3,4]]，每项按枚举名或枚举值解析
    /// </summary>
    public static List<List<T>> GetListByString<T>(string str) where T : struct
    {
        List<List<T>> list = new List<List<T>>();
        if (string.IsNullOrEmpty(str)) return list;
        foreach (string group in str.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            // Each part is trimmed before parsing. Enum.Parse here matches names case-sensitively
            // and throws on an unknown name.
            list.Add(new List<string>(group.Split(',')).ConvertAll(a => (T)Enum.Parse(typeof(T), a.Trim())));
        }
        return list;
    }
}
