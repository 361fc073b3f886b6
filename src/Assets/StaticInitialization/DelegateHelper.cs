/*
 * Extension methods for delegates: run once and clear, run each subscriber of a chain separately
 * while catching exceptions, run two actions through AsynUITask, and adapt Actions into other
 * delegate shapes. The chain runners invoke every entry of GetInvocationList on its own, so a
 * throwing subscriber does not stop the ones after it.
 */
using ZENLEVIO;
using MultiTasks;
using System;
using System.Linq.Expressions;
using UnityEngine;

//功能：定义许多常用的代理方法

public static class DelegateExtension
{
    #region For object_Action

    /// <summary>
    /// 执行完毕一次后用null覆盖
    /// </summary>
    public static Action DoOnceNull(this Action act)
    {
        // Always returns null, so assigning the result back, as in act = act.DoOnceNull(), clears
        // the delegate after it runs.
        if (act != null)
        {
            act.Invoke();
        }
        return null;
    }

    #endregion

    #region For GeneralAction

    /// <summary>
    /// 执行委托链
    /// </summary>
    public static void RunSubDelegates(this Action act, Action<Exception> onError = null)
    {
        if (act != null)
        {
            // Each exception is logged first and then passed to onError, if one is given.
            var list = act.GetInvocationList();
            foreach (var d in list)
            {
                try
                {
                    d.DynamicInvoke();
                }
                catch (Exception ex)
                {
                    GameDebug.LogException(ex);
                    if (onError != null)
                    {
                        onError(ex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 执行委托链
    /// </summary>
    public static void RunSubDelegates(this Delegate act, Action<Exception> onError, params object[] args)
    {
        if (act != null)
        {
            var list = act.GetInvocationList();
            foreach (var d in list)
            {
                try
                {
                    d.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    GameDebug.LogException(ex);
                    if (onError != null)
                    {
                        onError(ex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 执行委托链
    /// </summary>
    public static void RunSubDelegates(this Delegate act, params object[] args)
    {
        // Runs the chain with no error callback.
        RunSubDelegates(act, null, args);
    }

    /// <summary>
    /// 执行过程1,下一帧执行过程2
    /// </summary>
    public static void RunInNextFrame(this Action act, Action onFinished)
    {
        // Both actions are passed to AsynUITask in order, act first.
        AsynUITask.Run(new Action[] { act, onFinished }, null);
    }


    #region cast delegate

    /// <summary>
    /// The returned Action&lt;R&gt; ignores its argument. A null del gives a delegate that does
    /// nothing.
    /// </summary>
    public static Action<R> CastDelegate<R>(this Action del)
    {
        return (arg) =>
        {
            if (del != null)
            {
                del();
            }
        };
    }

    /// <summary>
    /// The returned function always returns null. It lets an Action be used where a Func is needed.
    /// </summary>
    public static Func<T, Dummy> Cast2Fun<T>(this Action<T> del)
    {
        return (arg) =>
        {
            del(arg);
            return null;
        };
    }

    public static Func<Dummy> Cast2Fun(this Action del)
    {
        return () =>
        {
            del();
            return null;
        };
    }
    #endregion

    #endregion

}
