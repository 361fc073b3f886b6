/// <summary>
/// 非MonoBehaviour单例，首次访问时创建
/// </summary>
public class PureSingleton<T> where T : class, new()
{
    static T _instance;

    public static T instance
    {
        // Each type argument T gets its own static field, so there is one instance per singleton
        // type.
        get { return _instance ?? (_instance = new T()); }
    }
}
