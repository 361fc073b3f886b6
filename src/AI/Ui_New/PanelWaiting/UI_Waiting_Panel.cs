/*
 * A blocking waiting panel with a transparent, non-clickable background.
 */
using UIFramework;
using UnityEngine;

public class UIPanelWaitingPanel : UIBasePanel
{
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }
}
