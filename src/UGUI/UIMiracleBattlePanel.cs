/*
 * Drives the miracle battle panel: open or closed state, boss progress, top players and their
 * reward slots. OnShowPanel fills the reward slots and starts a SendRefresh loop on a 1000
 * interval. It also starts StartCountDown now, or schedules it if the next opening is more than
 * 600 seconds away. Each tick, SendRefresh either refreshes the open-state buttons and requests
 * fresh info, or counts the closed-state countdown down. When it reaches zero it requests an
 * update. OnHidePanel disposes the slots and stops the loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;
using battle;
using Object = UnityEngine.Object;

public class UIMiracleBattlePanel : UIBasePanel
{
    #region 属性
    public UIEventListener.VoidDelegate OnPreset = null;
    public UIEventListener.VoidDelegate OnRule = null;
    public UIEventListener.VoidDelegate OnSearch = null;
    public UIEventListener.VoidDelegate OnWaitting = null;
    public UIEventListener.VoidDelegate OnClose = null;
    /// <summary>
    /// True only between StartCountDown and the tick where countDown reaches zero; SendRefresh
    /// counts down only while it is set.
    /// </summary>
    private bool isCountingDown = false;
    private int countDown = 0;
    private GameObject Closed;
    private UILabel TimeLabel;
    private GameObject Opening;
    private UILabel BaseCountDown;
    private UISprite shengyu;
    private UISprite suoding;
    private UILabel Number;
    private GameObject searchBtn;
    private GameObject WaitingBtn;
    private UILabel WaitText;
    private GameObject ClosedBtn;
    private UILabel CloseWaitTime;

    private UILabel FirstPlayer;
    private UILabel MaxPlayer;

    private List<UIBagItem> FirstGift = new List<UIBagItem>();
    private List<UIBagItem> MaxGift = new List<UIBagItem>();
    #endregion

    #region 方法

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        Closed = this.transform.FindChildGO("NextTime/Closed");
        TimeLabel = this.transform.FindChildComponent<UILabel>("NextTime/Closed/TimeLabel");
        Opening = this.transform.FindChildGO("NextTime/Opening");
        BaseCountDown = this.transform.FindChildComponent<UILabel>("NextTime/Opening/CountDown");
        shengyu = this.transform.FindChildComponent<UISprite>("ProgressBar/shengyu");
        suoding = this.transform.FindChildComponent<UISprite>("ProgressBar/suoding");
        Number = this.transform.FindChildComponent<UILabel>("ProgressBar/Marther/Number");
        searchBtn = this.transform.FindChildGO("3Btn/searchBtn");
        WaitingBtn = this.transform.FindChildGO("3Btn/WaitingBtn");
        WaitText = WaitingBtn.FindChildComponent<UILabel>("Label");
        ClosedBtn = this.transform.FindChildGO("3Btn/ClosedBtn");
        CloseWaitTime = ClosedBtn.FindChildComponent<UILabel>("Label");

        var temp = this.transform.Find("Record/FirstBlood");
        FirstPlayer = temp.FindChildComponent<UILabel>("Tittt/PlayerName");

        temp = temp.Find("Grid");
        // Reward slots are found as children named PART_Item0 to PART_Item(n-1), where n is the
        // Grid's child count.
        int childCount = temp.childCount;
        for (int i = 0; i < childCount; i++)
        {
            FirstGift.Add(new UIBagItem(temp.FindChildGO("PART_Item" + i)));
        }

        temp = this.transform.Find("Record/KillMaxNum");
        MaxPlayer = temp.FindChildComponent<UILabel>("Tittt/PlayerName");

        temp = temp.Find("Grid");
        childCount = temp.childCount;
        for (int i = 0; i < childCount; i++)
        {
            MaxGift.Add(new UIBagItem(temp.FindChildGO("PART_Item" + i)));
        }
    }

    protected override void AddDelegate()
    {
        // The current delegate values are copied here, so On* delegates must be assigned before
        // this runs; later reassignment is not seen.
        MyEventListener.Get(this.transform.FindChildGO("RuleBtn")).onClick = this.OnRule;
        MyEventListener.Get(searchBtn).onClick = this.OnSearch;
        MyEventListener.Get(WaitingBtn).onClick = this.OnWaitting;
        MyEventListener.Get(ClosedBtn).onClick = this.OnClose;
        MyEventListener.Get(this.transform.FindChildGO("ConfigureBtn")).onClick = this.OnPreset;
    }

    protected override void OnShowPanel()
    {
        UpdateView();
        var itempCount = FirstGift.Count;
        for (int i = 0; i < itempCount; i++)
        {
            // Slots beyond the number of rewards are hidden, so a grid with 4 slots and 2 rewards
            // shows the first 2.
            if (i >= PureSingleton<UIMiracleDataMgr>.instance.FirstItem.Count)
            {
                FirstGift[i].go.SetActive(false);
            }
            else
            {
                FirstGift[i].UpdateItem(PureSingleton<UIMiracleDataMgr>.instance.FirstItem[i]);
            }
        }
        itempCount = MaxGift.Count;
        for (int i = 0; i < itempCount; i++)
        {
            if (i >= PureSingleton<UIMiracleDataMgr>.instance.MaxKillItem.Count)
            {
                MaxGift[i].go.SetActive(false);
            }
            else
            {
                MaxGift[i].UpdateItem(PureSingleton<UIMiracleDataMgr>.instance.MaxKillItem[i]);
            }
        }

        var nowTime = TimerUtils.GetServerTime();
        DateTime nextTime = UIMiracleUtil.GetNextOpenDateTime();
        var timeSpan = nextTime - nowTime;
        if (timeSpan.TotalSeconds > 600)
        {
            // The countdown is scheduled to start 600 seconds before the opening. For example,
            // 1800 seconds remaining gives (1800 − 600) × 1000 = 1,200,000 for DoOnce. A product
            // above int.MaxValue is replaced by int.MaxValue.
            int time = timeSpan.TotalSeconds * 1000 > int.MaxValue ? int.MaxValue : (int)((timeSpan.TotalSeconds - 600) * 1000);
            CloseWaitTime.text = Language.text("UI_qiji_closedBtn");
            TimerBaseManager<TimerManager>.instance.DoOnce(time, new Handler(StartCountDown));
        }
        else
        {
            StartCountDown();
        }
        // Any existing SendRefresh loop is removed before a new loop on a 1000 interval is
        // started.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(SendRefresh));
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(SendRefresh));
    }

    private void StartCountDown()
    {
        // Unity's overloaded == treats a destroyed panel as null, so a timer that fires after
        // destruction or hiding does nothing.
        if (this == null || !IsShown)
        {
            return;
        }
        isCountingDown = true;
        var nowTime = TimerUtils.GetServerTime();
        DateTime nextTime = UIMiracleUtil.GetNextOpenDateTime();
        var timeSpan = nextTime - nowTime;
        // The whole seconds until the next opening; SendRefresh lowers this by one each tick.
        countDown = (int)timeSpan.TotalSeconds;
    }

    private void SendRefresh()
    {
        if (PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen)
        {
            SetButtons();
            // No new info request is made while the waiting indicator is showing, so ticks do not
            // stack requests.
            if (!UIWaiting.isShowing)
            {
                UIMiracleRequest.UpdateInfo();
            }
        }
        else if (isCountingDown)
        {
            countDown--;
            CloseWaitTime.text = countDown.ToTimeStringMS();
            // Counting stops after a single refresh request, when the count reaches exactly zero.
            if (countDown == 0)
            {
                UIMiracleRequest.UpdateInfo();
                isCountingDown = false;
            }
        }
    }

    internal void UpdateView()
    {
        SetButtons();
        UpdateNames();
        UpdateProgressBar();
    }

    private void UpdateProgressBar()
    {
        var info = PureSingleton<UIMiracleDataMgr>.instance.miracleInfo;
        Number.text = UIMiracleUtil.GetNumbers(info.restBossNum + info.lockBossNum, info.maxBoss);
        // For example, with rest 3, lock 2 and max 10, the bars fill to 0.3 and 0.5, and the text
        // is built from 5 and 10. A maxBoss of 0 gives Infinity or NaN through float division, not
        // an exception.
        shengyu.fillAmount = (float)info.restBossNum / info.maxBoss;
        suoding.fillAmount = (float)(info.restBossNum + info.lockBossNum) / info.maxBoss;
    }

    private void UpdateNames()
    {
        FirstPlayer.text = PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.fristKillName;
        MaxPlayer.text = PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.killMastName;
    }

    private void SetButtons()
    {
        var info = PureSingleton<UIMiracleDataMgr>.instance.miracleInfo;
        ClosedBtn.SetActive(!info.isOpen);
        Opening.SetActive(info.isOpen);
        Closed.SetActive(!info.isOpen);
        if (info.isOpen)
        {
            // A value of zero or less shows the search button; a positive value shows the waiting
            // button, with that number as seconds text.
            int searchTime = info.cdTime.timeDifferenceInt();

            searchBtn.SetActive(searchTime <= 0);
            WaitingBtn.SetActive(searchTime > 0);
            WaitText.text = UIMiracleUtil.GetSecondText(searchTime);
            BaseCountDown.text = UIMiracleUtil.GetCountDown();
        }
        else
        {
            searchBtn.SetActive(false);
            WaitingBtn.SetActive(false);
            TimeLabel.text = UIMiracleUtil.GetNextOpenString();
        }
    }

    #endregion

    protected override void OnHidePanel()
    {
        if (FirstGift != null)
        {
            FirstGift.ForEach(item =>
            {
                item.Dispose();
            });
        }
        if (MaxGift != null)
        {
            MaxGift.ForEach(item =>
            {
                item.Dispose();
            });
        }
        base.OnHidePanel();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(SendRefresh));
        // Runs after the reward items are disposed and the refresh loop is removed.
        Resources.UnloadUnusedAssets();
    }
}
