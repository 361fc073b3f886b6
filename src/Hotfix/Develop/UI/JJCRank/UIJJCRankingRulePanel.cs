/*
 * A ranked-arena rules dialog. Its only wiring is the ClosedBtn click, which calls a delegate the
 * owner sets before AddDelegate runs.
 */
using UIFramework;

public class UIJJCRankingRulePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }
}
