/*
 * Adds ForEach and ToList extensions to any IEnumerable. Each makes one pass and keeps the source
 * order.
 */
using System;
using System.Collections.Generic;

public static class CollectionExtension
{
    /// <summary>
    /// 数组、字典、队列等集合的逐项遍历
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
    {
        foreach (T item in collection)
        {
            action(item);
        }
    }

    public static List<T> ToList<T>(this IEnumerable<T> collection)
    {
        // Always builds a new list, even when the source is already a List.
        return new List<T>(collection);
    }
}
