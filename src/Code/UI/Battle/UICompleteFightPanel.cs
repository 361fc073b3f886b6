/*
 * A secondary panel with an opaque background that takes clicks; it binds no elements of its own.
 */
using UIFramework;

public class UICompleteFightPanel : UIBasePanel
{
    public UICompleteFightPanel()
    {
        
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
    }
}
