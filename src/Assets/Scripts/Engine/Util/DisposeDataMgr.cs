/*
 * Keeps a duplicate-free list of IDispose managers and disposes all of them on request.
 */
using System.Collections.Generic;

/// <summary>
/// 登记所有数据管理器，注销时统一清理
/// </summary>
public class DisposeDataMgr : PureSingleton<DisposeDataMgr>
{
    readonly List<IDispose> mgrList = new List<IDispose>();

    public void Add(IDispose mgr)
    {
        if (!mgrList.Contains(mgr))
        {
            mgrList.Add(mgr);
        }
    }

    public void ClearAll()
    {
        // Iterates over a copy, so a Dispose that changes the list does not disturb the loop. The
        // list itself keeps its entries.
        mgrList.ToArray().ForEach(mgr => mgr.Dispose());
    }
}
