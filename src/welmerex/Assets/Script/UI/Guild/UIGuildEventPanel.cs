/*
 * Lists guild events in a scrolling loop grid, newest first. SetGrid is virtual, so a subclass can
 * build the grid from a different prefab or scroll view while reusing the ordering in OnShowPanel.
 * Each time the panel is shown, the title is set and the grid data is rebuilt from the guild data
 * manager's event list.
 */
using System.Collections.Generic;

public class UIGuildEventPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    protected LoopGrid<UIEventItem> EventGrid;
    protected UILabel TitleName;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        TitleName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/TitleName");
        SetGrid();
    }

    protected virtual void SetGrid()
    {
        EventGrid = new LoopGrid<UIEventItem>(GameObjectUtil.FindChildGO(transform, "Panel/cel"), "UI_Guild/PART_Event",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        EventGrid.SetGridMessage(100, 100);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        TitleName.text = Language.text("UI_Guild_Event");
        var count = PureSingleton<UIGuildDataMgr>.instance.eventList.Count;
        var DataList = new List<object>();
        //倒序
        for (int i = count - 1; i >= 0; i--)
        {
            DataList.Add(new UIEventItemData(PureSingleton<UIGuildDataMgr>.instance.eventList[i]));
        }
        // Replaces the grid's whole data set on every show, so events added since the last opening
        // appear.
        EventGrid.ResetData(DataList);
    }
}
