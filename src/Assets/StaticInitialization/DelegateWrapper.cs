/*
 * ActionWrapper holds an Action. It supports + and - operators that tolerate a null wrapper,
 * converts to and from Action, and runs the action through Do, DoOnceNull or its finalizer.
 */
using System;
using ZENLEVIO;

#region Action
/// <summary>
/// action包裹器
/// </summary>
public sealed class ActionWrapper
{
    private Action act;

    public ActionWrapper(Action a)
    {
        act = a;
    }

    public static explicit operator Action(ActionWrapper w)
    {
        return w.act;
    }

    public static implicit operator ActionWrapper(Action a)
    {
        return new ActionWrapper(a);
    }

    /// <summary>
    /// A null wrapper gets a new one. Otherwise the same instance is changed and returned, so every
    /// reference to it sees the added action.
    /// </summary>
    public static ActionWrapper operator +(ActionWrapper w, Action a)
    {
        if (w == null)
        {
            return new ActionWrapper(a);
        }
        w.act += a;
        return w;
    }

    public static ActionWrapper operator -(ActionWrapper w, Action a)
    {
        if (w != null && w.act != null)
        {
            w.act -= a;
        }
        return w;
    }

    public void Do()
    {
        // Runs the action but keeps it, unlike DoOnceNull below, which clears it after running.
        act.DoOnceNull();
    }

    public void DoOnceNull()
    {
        act = DelegateExtension.DoOnceNull(act);
    }

    /// <summary>
    /// Any action still set runs when the wrapper is collected, on the finalizer thread.
    /// </summary>
    ~ActionWrapper()
    {
        act = act.DoOnceNull();
    }
}
#endregion Action


namespace ZENLEVIO
{
    public class Dummy { }
}
