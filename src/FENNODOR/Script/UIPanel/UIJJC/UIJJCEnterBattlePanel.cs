/*
 * The screen shown before an arena fight. On bind it builds one side view for the own team and one
 * for the enemy from battleInitVo. On show it schedules a one-shot timer of 3000 that hands
 * battleInitVo to the battle data manager, and hiding the panel removes that timer.
 */
using UIFramework;

public class UIJJCEnterBattlePanel : UIBasePanel
{
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        new UIJJCEnterBattleView(transform.Find("ME").gameObject, PureSingleton<UIJJCDataMgr>.instance.battleInitVo.ourarmy);
        new UIJJCEnterBattleView(transform.Find("Enemy").gameObject, PureSingleton<UIJJCDataMgr>.instance.battleInitVo.enemy);
    }

    protected override void OnShowPanel()
    {
        TimerBaseManager<TimerManager>.instance.DoOnce(3000, EnterBattleScene);
    }

    private void EnterBattleScene()
    {
        PureSingleton<battle.HBattleDataMgr>.instance.SetBattleData(PureSingleton<UIJJCDataMgr>.instance.battleInitVo);
    }

    protected override void OnHidePanel()
    {
        // Cancels the pending hand-off, so a panel hidden before the timer fires does not start
        // the battle.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(EnterBattleScene);
    }
}
