/*
 * Sets up the miracle rule panel as a secondary panel with an opaque background. It binds its
 * RulePanel scroll view and sends the ClosedBtn click to OnClose.
 */
using UIFramework;

public class UIMiracleRulePanel : UIBasePanel
{
    #region 属性

    public UIEventListener.VoidDelegate OnClose = null;
    private UIScrollView ruleView;
    #endregion

    #region 方法

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        ruleView = this.transform.FindChildComponent<UIScrollView>("RulePanel");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(this.transform.FindChildGO("ClosedBtn")).onClick = this.OnClose;
    }

    #endregion
}
