/// <summary>
/// Null helpers: IsNullOrEmpty also catches destroyed Unity objects through Unity's == overload,
/// and GenNullStrRep prints null as the text "null".
/// </summary>
public static class ObjectExtensions
{
    /// <summary>
    /// null，或已销毁的Unity对象
    /// </summary>
    public static bool IsNullOrEmpty(this object obj)
    {
        return obj == null || obj is UnityEngine.Object o && o == null;
    }

    public static string GenNullStrRep<T>(this T obj)
    {
        return obj == null ? "null" : obj.ToString();
    }
}
