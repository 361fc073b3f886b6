/*
 * First-level panel listing the cached guilds from UIGuildDataMgr.guildList in a single-column
 * loop grid. The Search and Create buttons only forward to delegates assigned by the panel's
 * owner. OnSearchSuccess swaps the list for the one guild that was found. RefreshList restores the
 * full cached list.
 */
using UIFramework;
using System.Collections.Generic;

public class UIGuildJoinPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnSearch;
    public UIEventListener.VoidDelegate OnCreate;
    internal UIInput SearchInput;
    LoopGrid<UIGuildItem> guildGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }
    protected override void OnBindPanelElements()
    {
        SearchInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "searchbarnd");
        guildGrid = new LoopGrid<UIGuildItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Guild/PART_Guild", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        guildGrid.SetGridMessage(120f, 125f, 1);
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CreateGuildBtn")).onClick = OnCreate;
        // Both delegates are copied when AddDelegate runs, so they must already be set at that
        // point.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "searchbarnd/SearchBtn")).onClick = OnSearch;
    }
    protected override void OnShowPanel()
    {
        RefreshList();
    }

    /// <summary>
    /// Rebuilds from the cached guildList, so calling this after a search brings the full list
    /// back.
    /// </summary>
    internal void RefreshList()
    {
        List<UIGuildNetVo.UnionVO> dataList = PureSingleton<UIGuildDataMgr>.instance.guildList;
        List<object> datas = new List<object>();

        dataList.ForEach(_ =>
        {
            datas.Add(_);
        });

        guildGrid.ResetData(datas);
    }

    internal void OnSearchSuccess(UIGuildNetVo.UnionVO vo)
    {
        // Replaces the whole grid with the single result and does not merge it with guildList.
        List<object> datas = new List<object>() { vo };

        guildGrid.ResetData(datas);
    }

    protected override void OnHidePanel()
    {
        if (guildGrid != null)
        {
            guildGrid.Dispose();
        }
        base.OnHidePanel();
        // Unloading runs after the grid is disposed, so the cells' assets can be released.
        UnityEngine.Resources.UnloadUnusedAssets();
    }
}
