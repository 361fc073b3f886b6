/*
 * Runs the main mining screen: resource counters, the bomb, boss, reset and project buttons, and
 * the scrolling field built by UIMiningDiggingsView. OnDiggingIndex is the shared state for the
 * tile being dug; setting it validates the tile against miningElementList, places the digging
 * overlay on it and starts a once-per-second countdown that asks for the reward when it reaches
 * zero. Field tiles read BoomSelect and OnDiggingIndex when handling clicks. Click delegates are
 * copied onto buttons in AddDelegate, so they must be set before it runs.
 */
using UIFramework;
using UnityEngine;

public class UIMiningPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnAdd;
    public UIEventListener.VoidDelegate OnBoom;
    public UIEventListener.VoidDelegate OnBoss;
    public UIEventListener.VoidDelegate OnReset;
    public UIEventListener.VoidDelegate OnProject;
    /// <summary>
    /// 挖矿特效
    /// </summary>
    GameObject FX_wakuang;
    /// <summary>
    /// 爆炸特效
    /// </summary>
    GameObject FX_baozha;
    /// <summary>
    /// 挖掘的icon
    /// </summary>
    GameObject DiggingIcon;
    /// <summary>
    /// 项目完成标记
    /// </summary>
    GameObject ProjectMark;
    /// <summary>
    /// 整个矿场
    /// </summary>
    internal UIMiningDiggingsView diggingsView;

    UILabel PowerNum;
    UILabel BoomNum;
    UILabel BossLevel;
    UILabel ResetNum;

    GameObject BoomSelected;
    TweenAlpha BossTween;
    GameObject AddBtn;

    int onDiggingIndex;
    GameObject OnDigging;
    UILabel DiggingTime;

    /// <summary>
    /// Remaining dig seconds, counted down by TSetDigging.
    /// </summary>
    public int diff;

    public bool BoomSelect
    {
        // The selected marker's active state is the bomb mode itself; the setter also broadcasts
        // it so every tile updates its highlight.
        get { return BoomSelected.activeSelf; }
        set
        {
            BoomSelected.SetActive(value);
            MessageCenter.PostMessage(EMessage.Mining_Bomb_OnSelect, value);
        }
    }

    internal int OnDiggingIndex
    {
        get { return onDiggingIndex; }
        set
        {
            // Any running countdown stops first, so reassigning the same index restarts it rather
            // than adding a second timer.
            RemoveTimer();
            onDiggingIndex = value;
            if (value != -1) {
                var data = PureSingleton<UIMiningDataMgr>.instance.miningElementList.Find((a) => a.index == value);
                // Unknown, already collected or unstarted (finishTime 0) tiles clear the digging
                // state to -1.
                if (data == null || data.isGet || data.finishTime == 0) {
                    value = -1;
                }
            }
            onDiggingIndex = value;
            if (value != -1) {
                var item = diggingsView.GetItem(value);
                OnDigging.SetActive(item != null);
                if (item != null) {
                    // The overlay is moved to the tile and then parented to the grid so it scrolls
                    // along with the field.
                    OnDigging.transform.position = item.go.transform.position;
                    OnDigging.transform.parent = diggingsView.DiggingLoopGrid.go.transform;
                    var diff = TimerUtils.timeDifferenceInt(item.data.finishTime);
                    // A dig that has already finished requests its reward right away instead of
                    // starting a countdown.
                    if (diff > 0) {
                        this.diff = diff;
                        DiggingTime.text = TimerUtils.toTimeString(diff);
                        TimerBaseManager<TimerManager>.instance.DoLoop(1000, TSetDigging);
                    }
                    else {
                        UIMiningRequest.GetMiningReward();
                        UIWaiting.Show();
                    }
                }
            }
            else {
                OnDigging.SetActive(false);
            }
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Power/Label");

        BoomNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "FunctionButton/BoomBtn/NumLabel");
        BoomSelected = GameObjectUtil.FindChildGO(transform, "FunctionButton/BoomBtn/Selected");

        BossLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "FunctionButton/BOSSBtn/LvLabel");
        BossTween = GameObjectUtil.FindChildComponent<TweenAlpha>(transform, "FunctionButton/BOSSBtn/BossShining");
        // The boss glow hides itself after each tween run.
        BossTween.AddOnFinished(() =>
        {
            BossTween.gameObject.SetActive(false);
        });

        ResetNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "FunctionButton/ResetBtn/NumLabel");

        OnDigging = GameObjectUtil.FindChildGO(transform, "OnDigging");
        DiggingTime = GameObjectUtil.FindChildComponent<UILabel>(OnDigging, "Label");
        DiggingIcon = GameObjectUtil.FindChild(OnDigging, "DiggingIcon");
        ProjectMark = GameObjectUtil.FindChildGO(transform, "FunctionButton/Guide_Mining_ProjectBtn/mark");

        AddBtn = GameObjectUtil.FindChildGO(transform, "Power/AddBtn");
        diggingsView = new UIMiningDiggingsView(GameObjectUtil.FindChildGO(transform, "DiggingsPanel"), this);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(AddBtn).onClick = OnAdd;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "FunctionButton/BoomBtn")).onClick = OnBoom;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "FunctionButton/BOSSBtn")).onClick = OnBoss;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "FunctionButton/ResetBtn")).onClick = OnReset;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "FunctionButton/Guide_Mining_ProjectBtn")).onClick = OnProject;
    }

    protected override void OnShowPanel()
    {
        UpdateAllNum();
        // 挖掘跳转
        if (PureSingleton<UIMiningDataMgr>.instance.lastIndex != -1) {
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(2, () =>
            {
                SetDigging(PureSingleton<UIMiningDataMgr>.instance.lastIndex);
                LockToItem(PureSingleton<UIMiningDataMgr>.instance.lastIndex);
            });
        }
        else {
            TimerBaseManager<TimerManager>.instance.DoOnce(1, () => LockToItem(0));
        }
        SetProjectMark(PureSingleton<RedPointManager>.instance.MiningPointStatus);
    }

    public void LockToItem(int index)
    {
        // Skips scrolling when the target row is fewer than 6 rows from the row CheckNowIndex
        // reports.
        if (Mathf.Abs(diggingsView.DiggingLoopGrid.CheckNowIndex() - index / PureSingleton<UIMiningDataMgr>.instance.LineLength)
            < 6) {
            return;
        }

        // Targets past MaxLine - 6 are clamped to that row; e.g. with a LineLength of 5 and 30
        // rows, index 148 (row 29) becomes 120 (row 24).
        if (index / PureSingleton<UIMiningDataMgr>.instance.LineLength > PureSingleton<UIMiningDataMgr>.instance.MaxLine - 6) {
            index = (PureSingleton<UIMiningDataMgr>.instance.MaxLine - 6) * PureSingleton<UIMiningDataMgr>.instance.LineLength;
        }
        diggingsView.DiggingLoopGrid.GotoIndex(index / PureSingleton<UIMiningDataMgr>.instance.LineLength);
    }

    public void SetDigging(int index)
    {
        OnDiggingIndex = index;
    }

    public void CreateFX(bool isBoom)
    {
        // Effects attach to the digging overlay, so nothing happens when the dug tile's row is not
        // built.
        var item = diggingsView.GetItem(onDiggingIndex);
        if (item == null) {
            return;
        }
        // Each effect prefab is loaded once and cached; the digging icon is hidden only while the
        // blast effect plays.
        if (isBoom) {
            if (FX_baozha == null) {
                FX_baozha = AssetMgr.LoadFx("FX_baozha");
            }
            GameObjectUtil.AddChild(OnDigging, FX_baozha);
        }
        else {
            if (FX_wakuang == null) {
                FX_wakuang = AssetMgr.LoadFx("FX_wakuang");
            }
            GameObjectUtil.AddChild(OnDigging, FX_wakuang);
        }
        DiggingIcon.SetActive(!isBoom);
    }

    public void TSetDigging()
    {
        diff--;
        DiggingTime.text = TimerUtils.toTimeString(diff);
        // The reward is requested exactly when the count hits zero; a value below zero stops the
        // timer and only logs.
        if (diff == 0) {
            UIMiningRequest.GetMiningReward();
            RemoveTimer();
        }
        if (diff < 0) {
            OutLog.Log(" TSetDigging : Check Error MoreSend.");
            RemoveTimer();
        }
    }

    public void UpdateAllNum()
    {
        ResetNum.text = UIMiningUtil.GetResetNum();
        BossLevel.text = UIMiningUtil.GetBossLevel(PureSingleton<UIMiningDataMgr>.instance.nextBossLv);
        UpdateBomb();
        UpdatePower();
    }

    public void UpdatePower()
    {
        SetAddBtn();
        PowerNum.text = UIMiningUtil.GetPowerNum();
    }

    public void UpdateBomb()
    {
        BoomNum.text = UIMiningUtil.GetBoomNum();
    }

    public void SetShining()
    {
        BossTween.gameObject.SetActive(true);
        BossTween.ResetToBeginning();
        BossTween.PlayForward();
    }

    public void RefreshMining()
    {
        diggingsView.RefreshMining();
        // Reruns the show logic so counters, the digging overlay and the scroll position are
        // rebuilt after the tiles refresh.
        OnShowPanel();
    }

    public void SetProjectMark(bool status)
    {
        ProjectMark.SetActive(status);
    }

    public void SetAddBtn()
    {
    }

    public void RemoveTimer()
    {
        // Removes the countdown by handler; used before every new dig and on hide so only one loop
        // ticks.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetDigging);
    }

    public void SetItemIsGet(int index)
    {
        var item = diggingsView.GetItem(index);
        if (item != null) {
            item.SetIsGet();
        }
    }

    protected override void OnHidePanel()
    {
        // Stops the countdown so it does not tick while the panel is hidden.
        RemoveTimer();
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    protected override void PanelWillDestroy()
    {
        if (diggingsView != null) {
            diggingsView.Dispose();
        }

        FX_wakuang = null;
        FX_baozha = null;
    }
}
