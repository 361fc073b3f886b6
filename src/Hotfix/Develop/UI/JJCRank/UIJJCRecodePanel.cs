/*
 * The ranked-arena reward dialog. When shown, a one-second loop counts restTime down from
 * WorldRule.ui_jjc_rank_reward_time, and the reward is claimed once the count passes zero or the
 * player taps PaiZi. Claiming stops the loop, hides PaiZi and sends GetReward, and RefreshPaiZi
 * then shows the returned reward. Closing the dialog inside a battle scene also exits the battle.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRecodePanel : UIBasePanel
{
    private GameObject PaiZi;
    private UILabel TimeLabel;
    private int restTime;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        PaiZi = GameObjectUtil.FindChildGO(transform, "PaiZi");
        TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "TimeLabel");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(PaiZi).onClick = g => TakeReward();
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = g =>
        {
            Hide();
            if (PureSingleton<battle.HBattleDataMgr>.instance.IsBattleScene)//排位赛战后关闭即回主城
            {
                battle.HBattleExitUtil.ExitBattle();
            }
        };
    }

    protected override void OnShowPanel()
    {
        PaiZi.SetActive(true);
        restTime = WorldRule.ui_jjc_rank_reward_time;
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, TimeChange);
        // This call runs at once so the label shows the starting value without waiting a second.
        TimeChange();
    }

    private void TimeChange()
    {
        TimeLabel.text = restTime.ToString();
        // The label shows the value before the decrement. Starting from 3, the calls show 3, 2, 1
        // and then 0, and the call showing 0 claims the reward, about three seconds after the
        // panel opens.
        if (restTime-- <= 0)
        {
            TakeReward();
        }
    }

    private void TakeReward()
    {
        // Stopping the loop and hiding PaiZi first keeps a later tick or tap in this showing from
        // sending a second request.
        RemoveTimeChange();
        PaiZi.SetActive(false);
        UIJJCRankRequest.GetReward();
    }

    public void RefreshPaiZi()
    {
        PureSingleton<UIGetRewardMgr>.instance.ShowReward(PureSingleton<UIJJCRankDataMgr>.instance.RewardInfo.resultVo);
    }

    public void RemoveTimeChange()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
    }

    protected override void OnHidePanel()
    {
        RemoveTimeChange();
        base.OnHidePanel();
    }
}
