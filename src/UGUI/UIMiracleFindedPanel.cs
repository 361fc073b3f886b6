/*
 * Shows the boss found by a search, with icon and name, and counts down from 10 once per 1000
 * tick. At zero it calls KillBoss(true), the same call a Fight tap would be expected to make.
 * KillBoss sends the choice, hides the panel and stops the loop.
 */
using UnityEngine;
using UIFramework;
using Object = UnityEngine.Object;

public class UIMiracleFindedPanel : UIBasePanel
{
    #region 属性
    private UIMiracleNetVo.SearchBossSVo data;
    private UITexture BossIcon;
    private UILabel NameLabel;
    private UILabel ReadyTime;
    private int countDown;

    public UIEventListener.VoidDelegate OnEscape = null;
    public UIEventListener.VoidDelegate OnFight = null;
    #endregion

    #region 方法
    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        BossIcon = this.transform.FindChildComponent<UITexture>("BossIcon");
        NameLabel = this.transform.FindChildComponent<UILabel>("Name/Label");
        ReadyTime = this.transform.FindChildComponent<UILabel>("Readyto/Time");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(this.transform.FindChildGO("escapeBtn")).onClick = this.OnEscape;
        MyEventListener.Get(this.transform.FindChildGO("FightBtn")).onClick = this.OnFight;
    }

    public override void InitData(PanelData panelData)
    {
        // The cast leaves data null if panelData.data is not a SearchBossSVo, and OnShowPanel
        // reads it without a check.
        this.data = panelData.data as UIMiracleNetVo.SearchBossSVo;
    }

    protected override void OnShowPanel()
    {
        BossIcon.mainTexture = AssetMgr.LoadIcon(data.bossIcon);
        NameLabel.text = Language.text(data.bossName);
        CountDown = 10;
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(WaitToEnter));
    }

    private void WaitToEnter()
    {
        // The setter refreshes ReadyTime, so the label shows 9, 8, … down to 0.
        CountDown--;
        if (CountDown <= 0)
        {
            // When the count reaches zero, fighting is chosen by default.
            KillBoss(true);
        }
    }

    /// <summary>
    /// Every assignment also rewrites ReadyTime's text, keeping the label and the value in step.
    /// </summary>
    private int CountDown
    {
        get
        {
            return countDown;
        }
        set
        {
            countDown = value;
            ReadyTime.text = UIMiracleUtil.GetSecondText(value);
        }
    }

    public void KillBoss(bool isKill)
    {
        UIMiracleRequest.KillBoss(isKill);
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.MiracleFinded);
        // Stops the loop so WaitToEnter cannot call KillBoss a second time.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(WaitToEnter));
    }

    protected override void OnHidePanel()
    {
        if (BossIcon)
        {
            // Clears the texture before UnloadUnusedAssets so that the loaded icon is no longer
            // referenced.
            BossIcon.mainTexture = null;
        }
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(WaitToEnter));
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    #endregion
}
