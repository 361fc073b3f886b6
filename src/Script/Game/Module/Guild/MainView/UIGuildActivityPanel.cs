/*
 * Shows the guild's honor total and routes three button clicks to callbacks that the owner
 * supplies. The honor label is refilled each time the panel is shown, and it reads guildData,
 * which must be loaded first.
 */
using UnityEngine;
using UIFramework;

public class UIGuildActivityPanel : UIBasePanel
{
    /// <summary>
    /// These must be assigned before AddDelegate runs, because their current values are copied into
    /// the listeners' onClick at that time and later assignments do not reach them.
    /// </summary>
    public UIEventListener.VoidDelegate OnBoss;
    public UIEventListener.VoidDelegate OnFight;
    public UIEventListener.VoidDelegate OnActivity;

    UILabel rongyao;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        rongyao = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "rongyao");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Grid/GBoss")).onClick = OnBoss;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Grid/Gfight")).onClick = OnFight;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Grid/Gfight")).onClick = OnActivity;
    }

    protected override void OnShowPanel()
    {
        RefreshAll();
    }

    /// <summary>
    /// Can also be called from outside to redraw the honor after a change.
    /// </summary>
    internal void RefreshAll()
    {
        rongyao.text = PureSingleton<UIGuildDataMgr>.instance.guildData.honor.ToString();
    }
}
