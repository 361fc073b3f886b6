/*
 * A static message bus keyed by EMessage. The AddMessage overloads register typed handlers, and
 * RemoveMessage unregisters them. PostMessage first purges dead handlers, then invokes each
 * handler whose parameter count equals the number of arguments posted.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MessageCenter
{
    static readonly Dictionary<EMessage, List<Delegate>> delegateList = new Dictionary<EMessage, List<Delegate>>();

    public static void PostMessage(EMessage msg, params object[] args)
    {
        ClearEmpty();
        if (delegateList.ContainsKey(msg))
        {
            // Iterates over a copy, so handlers that add or remove subscriptions during dispatch
            // do not change the list being walked.
            new List<Delegate>(delegateList[msg]).ForEach((Delegate mDelegate) =>
            {
                // PostMessage(msg, go) reaches only one-parameter handlers. Handlers with any
                // other count are skipped without notice, and each handler's exception is logged
                // separately.
                if (mDelegate.IsNullOrEmpty() == false && mDelegate.Method.GetParameters().Length == args.Length)
                {
                    try
                    {
                        mDelegate.DynamicInvoke(args);
                    }
                    catch (Exception ex)
                    {
                        OutLog.LogError(ex.Message, ex.StackTrace);
                    }                  
                }
            });
        }
    }

    public static void AddMessage(EMessage msg, Handler del)
    {
        Add(msg, del);
    }
    public static void AddMessage<T1>(EMessage msg, Handler<T1> del)
    {
        Add(msg, del);
    }
    public static void AddMessage<T1, T2>(EMessage msg, Handler<T1, T2> del)
    {
        Add(msg, del);
    }
    public static void AddMessage<T1, T2, T3>(EMessage msg, Handler<T1, T2, T3> del)
    {
        Add(msg, del);
    }
    static void Add(EMessage msg, Delegate messageDelegate)
    {
        // A null handler is ignored. A delegate equal to one already registered is not added
        // again.
        if (messageDelegate == null) return;
        if (!delegateList.ContainsKey(msg))
        {
            delegateList.Add(msg, new List<Delegate>());
        }
        if (!delegateList[msg].Contains(messageDelegate))
        {
            delegateList[msg].Add(messageDelegate);
        }
    }

    public static void RemoveMessage(EMessage msg, Handler del)
    {
        Remove(msg, del);
    }
    public static void RemoveMessage<T1>(EMessage msg, Handler<T1> del)
    {
        Remove(msg, del);
    }
    public static void RemoveMessage<T1, T2>(EMessage msg, Handler<T1, T2> del)
    {
        Remove(msg, del);
    }
    public static void RemoveMessage<T1, T2, T3>(EMessage msg, Handler<T1, T2, T3> del)
    {
        Remove(msg, del);
    }
    static void Remove(EMessage msg, Delegate del)
    {
        if (delegateList.ContainsKey(msg))
        {
            delegateList[msg].Remove(del);
            // Removing the last handler also removes the key.
            if (delegateList[msg].Count == 0)
            {
                delegateList.Remove(msg);
            }
        }
    }
    /// <summary>
    /// 清除空数据
    /// </summary>
    static void ClearEmpty()
    {
        // Drops delegates that report IsNullOrEmpty, and instance delegates whose Target reports
        // IsNullOrEmpty. Keys whose lists become empty here stay in the dictionary.
        delegateList.ForEach((KeyValuePair<EMessage, List<Delegate>> keyValue) =>
        {
            keyValue.Value.RemoveAll((Delegate del) =>
            {
                return (del.IsNullOrEmpty() || (!del.Method.IsStatic && del.Target.IsNullOrEmpty()));
            });
        });
    }
}
