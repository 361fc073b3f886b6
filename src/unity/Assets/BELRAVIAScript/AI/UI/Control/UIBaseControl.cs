/// <summary>
/// A lazily created singleton of U that owns one T logic instance. Subclasses must implement view
/// observer registration, and may override logic observer and open/hide hooks that do nothing by
/// default.
/// </summary>
public abstract class UIBaseControl<U, T> where U : new() where T : new()
{
    private static U _instance;

    //实例
    public static U instance
    {
        get
        {
            if (_instance == null)
                _instance = new U();

            return _instance;

        }
    }

    protected T logic = new T();

    public abstract void AddViewObserver();

    protected virtual void AddLogicObserver()
    {

    }


    protected virtual void RemoveLogicObserver()
    {

    }

    protected virtual void OpenView() { }

    protected virtual void HideView() { }
}
