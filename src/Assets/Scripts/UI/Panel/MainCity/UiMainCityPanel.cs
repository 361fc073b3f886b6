/*
 * Runs the main city screen panel. It finds its child widgets by hierarchy path in
 * OnBindPanelElements and hooks each clickable button to a public delegate that outside code
 * supplies. On show, it refreshes lock overlays, side buttons, the tip text and effects from
 * singleton data managers and the player's level. Lock state compares the player's level with each
 * module's configured minimum level. The limited-time activity entry can schedule its own recheck
 * through a one-shot timer, which is removed in PanelWillDestroy. A mini chat bubble shows the
 * latest chat line and hides itself when its hide tween finishes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UiMainCityPanel : UIBasePanel
{
    #region 委托

    /// <summary>
    /// Click handlers supplied by whoever owns the panel. AddDelegate copies each field's current
    /// value into a listener, so assigning one of these after AddDelegate has run does not change
    /// what the button calls.
    /// </summary>
    public UIEventListener.VoidDelegate OnCopyBtn;
    public UIEventListener.VoidDelegate OnJJCBtn;
    public UIEventListener.VoidDelegate OnWekfare;
    public UIEventListener.VoidDelegate OnMining;
    public UIEventListener.VoidDelegate OnShop;
    public UIEventListener.VoidDelegate OnTopup;
    public UIEventListener.VoidDelegate OnGetCard;
    public UIEventListener.VoidDelegate OnTimeTreasure;
    public UIEventListener.VoidDelegate OnDiscountActivity;
    public UIEventListener.VoidDelegate OnGuild;
    public UIEventListener.VoidDelegate OnTraining;
    public UIEventListener.VoidDelegate OnMiracle;
    public UIEventListener.VoidDelegate OnFirstTopup;
    public UIEventListener.VoidDelegate OnNovice;
    public UIEventListener.VoidDelegate OnEscort;
    public UIEventListener.VoidDelegate OnTips;
    public UIEventListener.VoidDelegate OnOperate;
    public UIEventListener.VoidDelegate OnAssociation;
    public UIEventListener.VoidDelegate OnTrain;
    public UIEventListener.VoidDelegate OnCrystal;
    public UIEventListener.VoidDelegate OnWorkShop;
    public UIEventListener.VoidDelegate OnTeamCopy;
    public UIEventListener.VoidDelegate OnLink;
    public UIEventListener.VoidDelegate OnCourse;

    #endregion

    #region 引用对象

    /// <summary>
    /// Badge objects that outside code switches on and off through SetMiningMark, SetWelfareMark
    /// and SetGuildMark.
    /// </summary>
    internal GameObject MiningMark;
    internal GameObject WelfareMark;
    internal GameObject GuildMark;

    /// <summary>
    /// Each Locked overlay below is paired with the label inside it. SetAllLock shows the overlay
    /// while the player is under the module's minimum level and writes that level into the label.
    /// </summary>
    private GameObject GuildLock;
    private UILabel LockLevel_Guild;

    private GameObject MiracleLock;
    private UILabel LockLevel_Miracle;

    /// <summary>
    /// Effect object on the miracle button. Only SetMircaleOpenState toggles it, and that method
    /// tolerates it being null.
    /// </summary>
    private GameObject FX_kaiqi;

    private GameObject MiningLock;
    private UILabel LockLevel_Mining;

    private GameObject TrainingLock;
    private UILabel LockLevel_Train;

    private GameObject EscortLock;
    private UILabel LockLevel_Escort;

    private GameObject ArenaLock;
    private UILabel LockLevel_Arena;

    private GameObject AssociationCopyLock;
    private UILabel LockLevel_AssociationCopy;

    private GameObject TrainCopyLock;
    private UILabel LockLevel_TrainCopy;

    private GameObject CrystalCopyLock;
    private UILabel LockLevel_CrystalCopy;

    private GameObject WorkShopLock;
    private UILabel LockLevel_WorkShop;

    private GameObject TeamCopyLock;
    private UILabel LockLevel_TeamCopy;

    private GameObject Btn_Novice;
    private GameObject Btn_FirstTopup;
    private GameObject Btn_Operate;
    private UIGrid OtherBtnGrid;

    /// <summary>
    /// Grid that holds Activity1 and Activity2. It is told to reposition after either entry changes
    /// visibility, so hidden entries leave no gap.
    /// </summary>
    internal UIGrid activityGrid;

    private GameObject Activity1;

    private GameObject Activity2;

    private Animation TipsAnimation;
    private UILabel TipsText;

    private UIScrollView BottomView;
    private GameObject ViewLeft;
    private GameObject ViewRight;

    private UIWidget MircleWidget;

    private GameObject Btn_Link;

    private GameObject Btn_NewPlayer;

    private GameObject MiniChat;

    /// <summary>
    /// HideChatAni are the tweens on the MiniChat root, and ShowChatAni are those on its Mich
    /// child. ShowChat restarts them.
    /// </summary>
    private UITweener[] HideChatAni;
    private UITweener[] ShowChatAni;

    private UILabel ChatText;

    #endregion

    /// <summary>
    /// Finds every widget by a fixed path under this transform. If a path is missing, lookups such
    /// as GuildLock.FindChildComponent run on whatever FindChildGO returned for it.
    /// </summary>
    protected override void OnBindPanelElements()
    {
        PureSingleton<UIMainCityUtil>.instance.IsInMainCity = true;
        WelfareMark = transform.FindChildGO("OtherBtn/Grid/WelfareBtn/mark");
        MiningMark = transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_Mining/mark");
        GuildMark = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Guild/mark");
        MircleWidget = transform.FindChildComponent<UIWidget>("BottomBar/MenuCenter/Grid/Guide_Main_Miracle");

        activityGrid = transform.FindChildComponent<UIGrid>("TopupActivityPanel/Grid");
        Activity1 = transform.FindChildGO("TopupActivityPanel/Grid/Activity1");
        Activity2 = transform.FindChildGO("TopupActivityPanel/Grid/Activity2");
        // These calls must stay after activityGrid, Activity1 and Activity2 are found, because
        // both methods use those fields.
        UpdateActivity1State();
        UpdateActivity2State();

        GuildLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Guild/Locked");
        LockLevel_Guild = GuildLock.FindChildComponent<UILabel>("Label");

        MiracleLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Miracle/Locked");
        LockLevel_Miracle = MiracleLock.FindChildComponent<UILabel>("Label");
        FX_kaiqi = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Miracle/FX_kaiqi");

        MiningLock = transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_Mining/Locked");
        LockLevel_Mining = MiningLock.FindChildComponent<UILabel>("Label");

        TrainingLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Training/Locked");
        LockLevel_Train = TrainingLock.FindChildComponent<UILabel>("Label");

        EscortLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Husong/Locked");
        LockLevel_Escort = EscortLock.FindChildComponent<UILabel>("Label");

        ArenaLock = transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_JJCBtn/Locked");
        LockLevel_Arena = ArenaLock.FindChildComponent<UILabel>("Label");

        AssociationCopyLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_AssociationCopy/Locked");
        LockLevel_AssociationCopy = AssociationCopyLock.FindChildComponent<UILabel>("Label");

        TrainCopyLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_TrainCopy/Locked");
        LockLevel_TrainCopy = TrainCopyLock.FindChildComponent<UILabel>("Label");

        CrystalCopyLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_CrystalCopy/Locked");
        LockLevel_CrystalCopy = CrystalCopyLock.FindChildComponent<UILabel>("Label");

        WorkShopLock = transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_Workshop/Locked");
        LockLevel_WorkShop = WorkShopLock.FindChildComponent<UILabel>("Label");

        TeamCopyLock = transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_TeamCopy/Locked");
        LockLevel_TeamCopy = TeamCopyLock.FindChildComponent<UILabel>("Label");

        OtherBtnGrid = transform.FindChildComponent<UIGrid>("OtherBtn/Grid");
        Btn_Novice = transform.FindChildGO("OtherBtn/Grid/Guide_MAin_NewPlayer");
        Btn_FirstTopup = transform.FindChildGO("OtherBtn/Grid/FirstTopUp");
        Btn_Operate = transform.FindChildGO("OtherBtn/Grid/Guide_MAin_Operate");

        TipsAnimation = transform.FindChildComponent<Animation>("Linghangyuan");
        TipsText = transform.FindChildComponent<UILabel>("Linghangyuan/TipsSay/Label");

        BottomView = transform.FindChildComponent<UIScrollView>("BottomBar/MenuCenter");
        // After the player drags the centre menu, OnBottomDragFinished updates the edge arrows and
        // the miracle effect.
        BottomView.onDragFinished = OnBottomDragFinished;
        ViewLeft = transform.FindChildGO("BottomBar/BottomGuide/Left");
        ViewRight = transform.FindChildGO("BottomBar/BottomGuide/Right");

        Btn_Link = transform.FindChildGO("OtherBtn/Grid/NormalURL");

        Btn_NewPlayer = transform.FindChildGO("CourseBtn");

        MiniChat = transform.FindChildGO("MiniChat");

        HideChatAni = transform.FindChildGO("MiniChat").GetComponents<UITweener>();
        ShowChatAni = transform.FindChildGO("MiniChat/Mich").GetComponents<UITweener>();

        ChatText = transform.FindChildComponent<UILabel>("MiniChat/Mich/Label");

        // The bubble starts hidden and only ShowChat turns it on.
        MiniChat.SetActive(false);

        // When the first hide tween finishes, the whole bubble is deactivated. ShowChat restarts
        // the hide tweens for every message, so the bubble disappears one tween length after the
        // latest message.
        HideChatAni[0].AddOnFinished(() =>
            { MiniChat.SetActive(false); }
            );

    }

    /// <summary>
    /// Runs after a drag and at the end of OnShowPanel. It first keeps the miracle effect on only
    /// while the feature is open and its button is visible in the scroll view. It then shows the
    /// left and right arrows only where more content lies in that direction.
    /// </summary>
    private void OnBottomDragFinished()
    {
        // With no miracle info, the effect is left as it was.
        if (PureSingleton<UIMiracleDataMgr>.instance.miracleInfo != null)
            SetMircaleOpenState(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen && MircleWidget.isVisible);
        // When the content fits without horizontal scrolling, both arrows are hidden.
        if (!BottomView.shouldMoveHorizontally)
        {
            ViewLeft.SetActive(false);
            ViewRight.SetActive(false);
            return;
        }

        ViewLeft.SetActive(true);
        ViewRight.SetActive(true);
        // The checks below treat an x of 0 or less as the left end and 1 or more as the right end.
        // For x = 0 only the right arrow stays, for x = 0.5 both stay, and for x = 1 only the left
        // arrow stays.
        Vector2 pos = BottomView.CurrentPosition();
        if (pos.x <= 0)
        {
            ViewLeft.SetActive(false);
        }
        if (pos.x >= 1)
        {
            ViewRight.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the limited-time entry only while server time is strictly after startTime and strictly
    /// before endTime plus one day. If the start is still ahead, it schedules itself to run again
    /// just after the start.
    /// </summary>
    private void UpdateActivity2State()
    {
        DateTime serverTime = TimerUtils.GetServerTime();
        // The activity record is read before the Activity2 null check below, so it must already
        // exist when this runs.
        DateTime startTime = TimerUtils.ToDateTime(PureSingleton<UIActivityDataMgr>.instance.limitTimeActivityVo.startTime);
        DateTime endTime = TimerUtils.ToDateTime(PureSingleton<UIActivityDataMgr>.instance.limitTimeActivityVo.endTime);
        // Extends the visible window to one day past the configured end.
        endTime = endTime.AddDays(1);
        if (Activity2 == null) return;
        Activity2.SetActive((endTime - serverTime).TotalSeconds > 0 && (serverTime - startTime).TotalSeconds > 0);
        activityGrid.repositionNow = true;
        // Drops any pending call of this method before a new one may be scheduled, so repeated
        // calls leave at most one pending.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(UpdateActivity2State);
        TimeSpan span = startTime - serverTime;
        // A timer is set only for a future start. No timer is set for the end of the window.
        if (span.TotalSeconds > 0)
        {
            // Example: the start is 3600 s away, so DoOnce gets 3,600,100 ms. The extra 100 ms
            // puts the rerun past the start, so the strict comparison above then shows the entry.
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(span.TotalSeconds * 1000) + 100, UpdateActivity2State);
        }
    }

    /// <summary>
    /// Mirrors the random activity's open flag onto Activity1. It is internal so other code can
    /// call it when that flag changes.
    /// </summary>
    internal void UpdateActivity1State()
    {
        Activity1.SetActive(PureSingleton<UIActivityDataMgr>.instance.RandomActivityOpen);
        activityGrid.repositionNow = true;
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.MainCity;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    /// <summary>
    /// Each button gets the delegate value held at this moment. Activity1, Activity2, Btn_Novice,
    /// Btn_Operate and Btn_Link use fields set in OnBindPanelElements, so that method must have run
    /// first.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_CopyBtn")).onClick = OnCopyBtn;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_JJCBtn")).onClick = OnJJCBtn;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_Mining")).onClick = OnMining;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Guild")).onClick = OnGuild;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Miracle")).onClick = OnMiracle;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Training")).onClick = OnTraining;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_Husong")).onClick = OnEscort;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_AssociationCopy")).onClick = OnAssociation;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_TrainCopy")).onClick = OnTrain;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_CrystalCopy")).onClick = OnCrystal;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuCenter/Grid/Guide_Main_TeamCopy")).onClick = OnTeamCopy;
        MyEventListener.Get(transform.FindChildGO("OtherBtn/Grid/WelfareBtn")).onClick = OnWekfare;
        MyEventListener.Get(transform.FindChildGO("TopupActivityPanel/StoreBtn")).onClick = OnShop;
        MyEventListener.Get(transform.FindChildGO("OtherBtn/Grid/Topup")).onClick = OnTopup;
        MyEventListener.Get(transform.FindChildGO("TopupActivityPanel/Guild_Main_GetCard")).onClick = OnGetCard;
        MyEventListener.Get(Activity2).onClick = OnTimeTreasure;
        MyEventListener.Get(Activity1).onClick = OnDiscountActivity;
        MyEventListener.Get(transform.FindChildGO("OtherBtn/Grid/FirstTopUp")).onClick = OnFirstTopup;
        MyEventListener.Get(Btn_Novice).onClick = OnNovice;
        MyEventListener.Get(transform.FindChildGO("Linghangyuan")).onClick = OnTips;
        MyEventListener.Get(Btn_Operate).onClick = OnOperate;
        MyEventListener.Get(transform.FindChildGO("BottomBar/MenuLeft/Guide_Main_Workshop")).onClick = OnWorkShop;
        MyEventListener.Get(Btn_Link).onClick = OnLink;
        MyEventListener.Get(transform.FindChildGO("CourseBtn")).onClick = OnCourse;
    }

    /// <summary>
    /// Refreshes everything that depends on player or activity data each time the panel is shown.
    /// Order matters here: the miracle effect is first set from the open flag alone, and then
    /// OnBottomDragFinished narrows it by button visibility.
    /// </summary>
    protected override void OnShowPanel()
    {
        // Unity's overloaded equality reports a destroyed component as null, so a show request
        // arriving after destruction does nothing.
        if (this == null)
        {
            return;
        }

        CheckAllState();
        SetAllLock();
        SetTipsText();
        if (PureSingleton<UIMiracleDataMgr>.instance.miracleInfo == null)
            SetMircaleOpenState(false);
        else
            SetMircaleOpenState(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen);
        OnBottomDragFinished();
        // The link button follows a world rule flag rather than the player's level.
        Btn_Link.SetActive(WorldRule.maincity_link_Btn_State);
    }

    /// <summary>
    /// Repeats one step for eleven modules: it fetches the module's config, shows the lock when
    /// minLevel is greater than the player's level, and always writes the level text. Example: with
    /// minLevel 20, a level 19 player sees the lock and a level 20 player does not.
    /// </summary>
    public void SetAllLock()
    {
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Guild_Main.ToString());
        int level = PlayerData.playerVo.level;

        GuildLock.SetActive(cfg.minLevel > level);
        LockLevel_Guild.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.MiracleFight.ToString());
        MiracleLock.SetActive(cfg.minLevel > level);
        LockLevel_Miracle.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Mining_Main.ToString());
        MiningLock.SetActive(cfg.minLevel > level);
        LockLevel_Mining.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Training.ToString());
        TrainingLock.SetActive(cfg.minLevel > level);
        LockLevel_Train.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Escort.ToString());
        EscortLock.SetActive(cfg.minLevel > level);
        LockLevel_Escort.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Arena.ToString());
        ArenaLock.SetActive(cfg.minLevel > level);
        LockLevel_Arena.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Association.ToString());
        AssociationCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_AssociationCopy.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Train.ToString());
        TrainCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_TrainCopy.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Crystal.ToString());
        CrystalCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_CrystalCopy.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Work_Shop.ToString());
        WorkShopLock.SetActive(cfg.minLevel > level);
        LockLevel_WorkShop.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.TeamCopy.ToString());
        TeamCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_TeamCopy.text = Language.text("ui_main_openLv", cfg.minLevel);

        // The course button is shown only within the inclusive level range set by the two world
        // rules.
        Btn_NewPlayer.SetActive(level >= WorldRule.maincity_novice_OpenLv && level <= WorldRule.maincity_novice_CloseLv);
    }

    /// <summary>
    /// Refreshes red points, restarts the main city guide, plays the panel's background music if
    /// one is attached, and updates the novice, first top-up and operate buttons.
    /// </summary>
    internal void CheckAllState()
    {
        PureSingleton<RedPointManager>.instance.CheckAll();
        PureSingleton<UIGuideDataMgr>.instance.BackMainCityStartGuide();
        BackGroundMusic bgm = GetComponent<BackGroundMusic>();

        if (bgm != null)
            bgm.PlayMusic();
        CheckNoviceBtn();
        FristTopupCheck();
        OperateCheck();
    }

    internal void SetMiningMark(bool status)
    {
        MiningMark.SetActive(status);
    }

    internal void SetWelfareMark(bool status)
    {
        WelfareMark.SetActive(status);
    }

    internal void SetGuildMark(bool status)
    {
        GuildMark.SetActive(status);
    }

    /// <summary>
    /// Hides the novice button when the task dictionary is null, has no NoviceWelfare key, or maps
    /// that key to a null or empty list, and shows it otherwise. The other-button grid is then
    /// repositioned to close any gap.
    /// </summary>
    internal void CheckNoviceBtn()
    {
        if (Btn_Novice == null)
        {
            // The button is looked up again if the field is null, so this method also works before
            // OnBindPanelElements has set it.
            Btn_Novice = transform.FindChildGO("OtherBtn/Grid/Guide_MAin_NewPlayer");
        }

        if (PureSingleton<UITaskDataMgr>.instance.TaskDic == null
            || !PureSingleton<UITaskDataMgr>.instance.TaskDic.ContainsKey(TaskType.NoviceWelfare))
        {
            Btn_Novice.SetActive(false);
        }
        else
        {
            List<UITaskNetVo.TaskVo> list = PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare];
            if (list == null)
            {
                Btn_Novice.SetActive(false);
            }
            else
            {
                Btn_Novice.SetActive(PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare].Count > 0);
            }
        }
        OtherBtnGrid.repositionNow = true;
    }

    /// <summary>
    /// Only a first-charge status of exactly 2 hides the button; any other value shows it.
    /// </summary>
    internal void FristTopupCheck()
    {
        Btn_FirstTopup.SetActive(PureSingleton<UISignDataMgr>.instance.FirstChargeStatus != 2);
        OtherBtnGrid.repositionNow = true;
    }

    /// <summary>
    /// Shows the operate button once the player's level reaches the configured minimum for the buy
    /// activity module, and hides it below that level.
    /// </summary>
    internal void OperateCheck()
    {
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Activity_buy.ToString());
        if (PlayerData.playerVo.level < cfg.minLevel)
        {
            Btn_Operate.SetActive(false);
        }
        else
        {
            Btn_Operate.SetActive(true);
        }
    }

    internal void SetMircaleOpenState(bool state)
    {
        if (FX_kaiqi != null)
            FX_kaiqi.SetActive(state);
    }

    /// <summary>
    /// Does nothing while the tip animation is playing, so the text never changes mid-animation.
    /// Otherwise it picks a new random tip and plays.
    /// </summary>
    internal void ShowTips()
    {
        if (TipsAnimation.isPlaying)
            return;

        SetTipsText();
        TipsAnimation.Play();
    }

    private void SetTipsText()
    {
        TipsText.text = BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetRandom();
    }

    /// <summary>
    /// Scrolls the bottom menu to its right end.
    /// </summary>
    public void MainBarToRight()
    {
        BottomView.ResetPositionToRight();
    }

    /// <summary>
    /// Removes the pending activity timer so it cannot call back into a destroyed panel.
    /// </summary>
    protected override void PanelWillDestroy()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(UpdateActivity2State);
    }

    /// <summary>
    /// Plays the show tweens only when the bubble is hidden, so a visible bubble does not re-pop.
    /// The hide tweens always restart, which postpones hiding, and the text is built from the
    /// language key with the sender's name and the content.
    /// </summary>
    public void ShowChat(UIChatSVo chat)
    {
        if (!MiniChat.activeSelf)
        {
            MiniChat.SetActive(true);

            ShowChatAni.ForEach(
                a =>
                {
                    a.ResetToBeginning();
                    a.PlayForward();
                }
            );
        }

        HideChatAni.ForEach(
                a =>
                {
                    a.ResetToBeginning();
                    a.PlayForward();
                }
            );

        ChatText.text = Language.text("ui_maincity_chat", chat.name, chat.LanguageContent);
    }
}
