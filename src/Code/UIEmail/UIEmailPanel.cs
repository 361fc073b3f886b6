/*
 * Shows the mail list in a recycled LoopGrid of UIEmailItem rows built from the PART_Mail prefab.
 * The data manager's list is sorted and loaded on each show or refresh. OnPostItem holds the last
 * clicked row for the logic handlers. Hiding disposes the grid and that row, then unloads unused
 * assets.
 */
using System;
using System. Collections. Generic;
using UIFramework;
using UnityEngine;

public class UIEmailPanel : UIBasePanel
{
    internal UIEmailItem OnPostItem;
    private LoopGrid<UIEmailItem> mailGrid;
    

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        mailGrid = new LoopGrid<UIEmailItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"),
            "UI_Email/PART_Mail", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        mailGrid.parentPanel = this;
        mailGrid.SetGridMessage(200, 130, 1);
    }

    protected override void OnShowPanel()
    {
        UpdateList(PureSingleton<UIEmailDataMgr>.instance.mailList);
    }

    public void UpdateList(List<EmailInfoVo> mMailList)
    {
        // Sorts the manager's own list in place, which must be loaded: unread first, then newest
        // sendTime first; unread mails sent at 100 and 50 come before a read one sent at 200.
        mMailList.Sort((a, b) => {
            if (a.isRead != b.isRead) return a.isRead ? 1 : -1;
            return b.sendTime.CompareTo(a.sendTime);
        });
        mailGrid.ResetData(ListUtil.ToObjectList(mMailList));
    }

    public void RefreshData()
    {
        UpdateList(PureSingleton<UIEmailDataMgr>.instance.mailList);
    }

    protected override void OnHidePanel()
    {
        if (mailGrid != null) { mailGrid.Dispose(); }
        if (OnPostItem != null) { OnPostItem.Dispose(); }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
