/*
 * List helpers for reading the last item and for copying any sequence into a list of object.
 */
using System.Collections.Generic;

public static class ListUtil
{
    /// <summary>
    /// 最后一项，空列表返回默认值
    /// </summary>
    public static T GetLast<T>(this List<T> list)
    {
        return list.Count > 0 ? list[list.Count - 1] : default(T);
    }

    public static List<object> ToObjectList<T>(IEnumerable<T> list)
    {
        // Each item is cast to object, so value types are boxed.
        return new List<object>(System.Linq.Enumerable.Cast<object>(list));
    }
}
