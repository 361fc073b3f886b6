/*
 * Queues panels to open later, keyed by panel id: AddView records or updates a pending request,
 * and OpenView posts an Open_View message for it and then drops it, so each request fires once.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 打开界面 数据
/// </summary>
public class OpenViewData
{
    public EPanelID panelID;
    public PanelData data;

    public OpenViewData(EPanelID id, PanelData data = null)
    {
        this.panelID = id;
        this.data = data;
    }
}

/// <summary>
/// 存放所有需要打开的界面
/// </summary>
public class OpenViewMgr : PureSingleton<OpenViewMgr>
{
    /// <summary>
    /// AddView keeps at most one entry per panel id.
    /// </summary>
    private List<OpenViewData> NeedOpenView = new List<OpenViewData>();

    /// <summary>
    /// 添加一个需要打开的界面
    /// </summary>
    /// <param name="id"></param>
    /// <param name="data"></param>
    public void AddView(EPanelID id, PanelData data = null)
    {
        OpenViewData view = NeedOpenView.Find(a =>
        {
            return a.panelID == id;
        });

        if (view == null)
        {
            NeedOpenView.Add(new OpenViewData(id, data));
        }
        else
        {
            // A repeat request overwrites the earlier data, even with null, and keeps its place in
            // the list.
            view.data = data;
        }
    }

    /// <summary>
    /// 根据ID打开界面
    /// </summary>
    /// <param name="id"></param>
    public void OpenView(EPanelID id)
    {
        OpenViewData view = NeedOpenView.Find(a =>
        {
            return a.panelID == id;
        });

        // An id that was never added, or was already opened, posts nothing.
        if (view != null)
        {
            MessageCenter.PostMessage(EMessage.Open_View, view.panelID, view.data);
            NeedOpenView.Remove(view);
        }
    }
}
