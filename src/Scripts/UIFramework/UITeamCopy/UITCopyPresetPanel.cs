/*
 * Team-dungeon version of the preset-team panel: a secondary panel with the IndistinctBg_NotEvent
 * background whose close button runs OnClose, which must be set before AddDelegate.
 */
using UIFramework;
using UnityEngine;

public class UITCopyPresetPanel : UIPresetTeamPanel
{
    public UIEventListener.VoidDelegate OnClose;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }
}
