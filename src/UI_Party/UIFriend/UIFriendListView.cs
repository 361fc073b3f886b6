/*
 * Drives the scrolling list shared by the friend tabs. UpdateData stores either a FriendInfo list
 * or an OtherInfoVo list and clears the other one. It then sets ViewType, whose setter rebuilds
 * the grid data by wrapping each entry in a UIFriendItemData with the current tab. Removal and
 * gray-out requests act on the stored list or on the grid items already created.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIFriendListView : IDispose
{
    internal GameObject go;

    private List<FriendInfo> ViewVoList;
    private List<OtherInfoVo> viewOtherList;

    private LoopGrid<UIFriendItem> friendGrid;
    private UIFriendView viewType;

    public UIFriendListView(GameObject go)
    {
        this.go = go;
        friendGrid = new LoopGrid<UIFriendItem>(GameObjectUtil.FindChild(go, "Grid"), "UI_Friend/PART_Friend", go.GetComponent<UIScrollView>(), null, null);
        friendGrid.SetGridMessage(200, 130, 1);
    }

    internal UIFriendView ViewType
    {
        get
        {
            return viewType;
        }
        set
        {
            // Setting the property always reactivates the list object and rebuilds the grid, even
            // when the value is unchanged.
            viewType = value;
            UpdateList();
        }
    }

    /// <summary>
    /// 更新列表
    /// </summary>
    private void UpdateList()
    {
        go.SetActive(true);
        List<object> datas = new List<object>();
        if (ViewVoList != null)
        {
            ViewVoList.ForEach(a => datas.Add(new UIFriendItemData(a, ViewType)));
        }
        else
        {
            viewOtherList.ForEach(a => datas.Add(new UIFriendItemData(a, ViewType)));
        }
        friendGrid.ResetData(datas, true);
    }

    public void UpdateData(List<FriendInfo> data, UIFriendView viewType)
    {
        ViewVoList = data;
        viewOtherList = null;
        // Assigned last because the setter reads the list fields set just above.
        ViewType = viewType;
    }
    public void UpdateData(List<OtherInfoVo> data, UIFriendView viewType)
    {
        viewOtherList = data;
        ViewVoList = null;
        ViewType = viewType;
    }

    /// <summary>
    /// 设置好友列表为空
    /// </summary>
    public void WaitToUpdate()
    {
        friendGrid.ResetData(new List<object>(), true);
    }

    /// <summary>
    /// 从列表中移除与这个玩家有关的条目
    /// </summary>
    public void SetItemHide(long playerID)
    {
        List<object> datas = new List<object>();
        if (ViewVoList != null)
        {
            // The stored list is the same object the caller passed to UpdateData, so RemoveAll
            // also shrinks that list, such as the data manager's friendAllList.
            ViewVoList.RemoveAll(a => a.playerInfoVo.playerId == playerID);
            ViewVoList.ForEach(a => datas.Add(new UIFriendItemData(a, ViewType)));
        }
        else if (viewOtherList != null)
        {
            viewOtherList.RemoveAll(a => a.playerId == playerID);
            viewOtherList.ForEach(a => datas.Add(new UIFriendItemData(a, ViewType)));
        }
        friendGrid.ResetData(datas, true);
    }

    /// <summary>
    /// 刷新这个玩家的item的数据
    /// </summary>
    public void SetItemGetPower(long playerID)
    {
        // Only items the grid has already created are searched; if none holds this player, nothing
        // changes.
        UIFriendItem item = friendGrid.itemList.Find(a => a.otherInfo.playerId == playerID);
        if (item == null) return;
        item.SetPowerGray();
    }

    public void Dispose()
    {
        if (friendGrid != null)
        {
            friendGrid.Dispose();
        }
    }

    internal void HideView()
    {
        go.SetActive(false);
    }
}
