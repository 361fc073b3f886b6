/*
 * Skip button panel of the Waiting type with no background.
 */
using UnityEngine;
using UIFramework;

public class UIBattleSkipPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnSkip;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.Waiting;
    }

    protected override void AddDelegate()
    {
        // The current value of OnSkip is copied onto the button here, so the logic must assign
        // OnSkip before AddDelegate runs.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Top/Btn_Skip")).onClick = OnSkip;
    }
}
