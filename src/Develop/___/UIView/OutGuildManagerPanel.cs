/*
 * Secondary panel that lists guild join applicants from UIGuildDataMgr's applyList in a loop grid.
 * The list is rebuilt from the cached data each time the panel shows. On hide, the grid is
 * disposed and unused assets are unloaded.
 */
using UIFramework;
using System.Collections.Generic;

public class UIGuildManagerPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    LoopGrid<UIGuildApplyItem> applyGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        applyGrid = new LoopGrid<UIGuildApplyItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Guild/PART_shenqingzhe", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        applyGrid.SetGridMessage(120f, 125f, 1);
    }
    protected override void AddDelegate()
    {
        // The delegate's current value is copied here. OnClose must therefore be assigned before
        // AddDelegate runs, because a later assignment won't reach the button.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }
    protected override void OnShowPanel()
    {
        RefreshData();
    }
    public void RefreshData()
    {
        List<OtherInfoVo> dataList = PureSingleton<UIGuildDataMgr>.instance.applyList;
        List<object> datas = new List<object>();

        // ResetData takes a List<object>, so the typed applicant list is copied element by element
        // into an untyped list.
        dataList.ForEach(_ =>
        {
            datas.Add(_);
        });

        applyGrid.ResetData(datas);
    }
    protected override void OnHidePanel()
    {
        if (applyGrid != null)
        {
            applyGrid.Dispose();
        }
        // Unloading comes after the grid is disposed and the base hide has run, so the grid's
        // assets are no longer referenced.
        base.OnHidePanel();
        UnityEngine.Resources.UnloadUnusedAssets();
    }
}
