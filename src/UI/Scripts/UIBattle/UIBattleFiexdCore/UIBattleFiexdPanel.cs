/*
 * Root of the fixed battle overlay. It builds five sub-panel wrappers from named child transforms
 * and hides each one at bind time, so each stays hidden until its OnShowPanel is called. Per-frame
 * updates go only to the set panel, which drives the countdown text.
 */
using UnityEngine;
using UIFramework;

public class UIBattleFiexdPanel : UIBasePanel
{
    public UIBattleActionPanel actionPanel;

    public UIBattleCameraPanel cameraPanel;

    public UIBattleChatPanel chatPanel;

    public UIBattleHeadPanel headPanel;

    public UIBattleSetPanel setPanel;

    protected override void InitPanelProperty()
    {
        // No background, and the panel is classed as a TopBar.
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.TopBar;
    }

    protected override void OnBindPanelElements()
    {
        actionPanel = new UIBattleActionPanel(transform.Find("UI_BattleAction"));
        cameraPanel = new UIBattleCameraPanel(transform.Find("UI_BattleCamera"));
        chatPanel = new UIBattleChatPanel(transform.Find("UI_BattleChat"));
        headPanel = new UIBattleHeadPanel(transform.Find("UI_BattleHead"));
        setPanel = new UIBattleSetPanel(transform.Find("UI_BattleSet"));


        actionPanel.OnHidePanel();
        cameraPanel.OnHidePanel();
        chatPanel.OnHidePanel();
        headPanel.OnHidePanel();
        setPanel.OnHidePanel();
    }

    protected override void OnUpdate()
    {
        // The set panel is the only sub-panel given per-frame work.
        setPanel.OnUpdate();
    }
}
