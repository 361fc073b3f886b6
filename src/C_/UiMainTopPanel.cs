/*
 * Top bar of the main screen: shows player name, icon, title, level and exp, gold, diamonds and
 * coupons, and a menu of feature buttons with red-dot marks and level locks. OnBindPanelElements
 * looks up the child objects by path, and AddDelegate attaches the click delegates that
 * UIMainTopLogic assigned beforehand. Each time the panel is shown, OnShowPanel refreshes every
 * value, asks for red-point checks, collapses the center menu and updates the locks. After that
 * the public Refresh, Check and Set methods are driven by MessageCenter messages that the logic
 * class subscribes, so each one reads the current PlayerData and updates only its own widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// UIMainTopPanel界面控制脚本
/// </summary>
public class UiMainTopPanel : UIBasePanel
{
    #region 参数变量
    /// <summary>
    /// Filled with the five center-menu button labels during binding; the logic class refreshes
    /// these when the language changes.
    /// </summary>
    internal List<LanguageText> HideText = new List<LanguageText>();
    /// <summary>
    /// Assigned by UIMainTopLogic; AddDelegate copies the current delegate onto each button, so
    /// reassigning a field afterwards does not reach the button.
    /// </summary>
    public UIEventListener.VoidDelegate OnBackBtn;
    public UIEventListener.VoidDelegate OnHomeBtn;
    public UIEventListener.VoidDelegate OnShowCard;
    public UIEventListener.VoidDelegate OnShowBag;
    public UIEventListener.VoidDelegate OnShowEquip;
    public UIEventListener.VoidDelegate OnShowChat;
    public UIEventListener.VoidDelegate OnSetting;
    public UIEventListener.VoidDelegate OnVIP;
    public UIEventListener.VoidDelegate OnTaskMission;
    public UIEventListener.VoidDelegate OnPokedex;
    public UIEventListener.VoidDelegate OnAddGold;
    public UIEventListener.VoidDelegate OnAddDiamond;
    public UIEventListener.VoidDelegate OnAddCoupons;
    public UIEventListener.VoidDelegate OnFriendBtn;
    public UIEventListener.VoidDelegate OnMailBtn;
    /// <summary>
    /// Public, along with homeBtn, because the logic class switches between the two when entering
    /// or leaving the main city.
    /// </summary>
    public GameObject playerHead;
    UITexture TeamTitleBox;
    UITexture PlayerHeadTex;
    public GameObject homeBtn;
    GameObject menuBtn;
    /// <summary>
    /// Popup holding the center feature buttons; toggled by menuBtn and collapsed by outside clicks
    /// in OnCameraClick.
    /// </summary>
    GameObject menuCenterGo;

    UILabel PlayerName;
    UILabel GoldVal;
    TweenScale TS_GoldVal;
    UILabel DiamondVal;
    TweenScale TS_DiamondVal;
    UILabel Level;
    UILabel CouponsVal;
    UISprite ExpBar;
    UILabel ExpLabel;
    internal GameObject FriendMark;
    internal GameObject MailMark;
    GameObject ChatMark;
    GameObject BagMark;
    GameObject AchievementMark;
    GameObject EquipMark;
    GameObject CardMark;
    GameObject FunctionMark;


    /// <summary>
    /// Each lock overlay has a child Label showing the level at which that feature opens.
    /// </summary>
    GameObject EquipLock;
    UILabel LockLevel_Equip;
    GameObject SuccessLock;
    UILabel LockLevel_Success;
    GameObject FriendLock;
    UILabel LockLevel_Friend;

    int trash;
    public int Trash
    {
        get
        {
            if (trash == 0) return 0;
            return trash;
        }
    }
    #endregion

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.TopBar;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    #region 重写函数
    /// <summary>
    /// 绑定UI界面控件
    /// </summary>
    protected override void OnBindPanelElements()
    {
        // All paths are relative to this panel's transform and must match the prefab hierarchy;
        // the gold and diamond labels also carry the TweenScale used for their refresh pop.
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/PlayerName");
        GoldVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Gold/GoldVal");
        TS_GoldVal = GameObjectUtil.FindChildComponent<TweenScale>(transform, "TopLeft/Gold/GoldVal");
        DiamondVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Diamond/DiamondVal");
        TS_DiamondVal = GameObjectUtil.FindChildComponent<TweenScale>(transform, "TopLeft/Diamond/DiamondVal");
        Level = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Label");
        CouponsVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Coupons/CouponsVal");
        ExpBar = GameObjectUtil.FindChildComponent<UISprite>(transform, "TopLeft/TeamExp/Sprite");
        ExpLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/TeamExp/ExpLabel");
        menuBtn = GameObjectUtil.FindChildGO(transform, "MainMenu/Guide_TopBar_MenuBtn");
        menuCenterGo = GameObjectUtil.FindChildGO(transform, "MainMenu/Center");

        playerHead = GameObjectUtil.FindChildGO(transform, "TopLeft/PlayerHead");
        PlayerHeadTex = GameObjectUtil.FindChildComponent<UITexture>(transform, "TopLeft/PlayerHead/Icon&Seting/Texture");
        TeamTitleBox = GameObjectUtil.FindChildComponent<UITexture>(transform, "TopLeft/PlayerHead/Icon&Seting/TeamTitleBox");
        homeBtn = GameObjectUtil.FindChildGO(transform, "TopLeft/HomeBtn");
        ChatMark = GameObjectUtil.FindChildGO(transform, "MainMenu/ChatBtn/mark");
        BagMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_BagBtn/mark");
        AchievementMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/mark");
        EquipMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/mark");
        CardMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_CardsBtn/mark");
        FunctionMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Guide_TopBar_MenuBtn/mark");
        MailMark = GameObjectUtil.FindChildGO(transform, "MainMenu/MailBtn/mark");
        FriendMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_Main_FriendsBtn/mark");
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_CardsBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_BagBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_PokedexBtn/Label"));
        EquipLock = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/Locked");
        // The lock labels are found relative to their lock object, so the lock object must be
        // bound first.
        LockLevel_Equip = GameObjectUtil.FindChildComponent<UILabel>(EquipLock, "Label");
        SuccessLock = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/Locked");
        LockLevel_Success = GameObjectUtil.FindChildComponent<UILabel>(SuccessLock, "Label");
        FriendLock = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_Main_FriendsBtn/Locked");
        LockLevel_Friend = GameObjectUtil.FindChildComponent<UILabel>(FriendLock, "Label");
    }

    /// <summary>
    /// 添加按钮的响应事件
    /// </summary>
    protected override void AddDelegate()
    {
        // Most buttons get the delegates from the logic class, while menuBtn is bound to this
        // panel's own OnMenuClick.
        MyEventListener.Get(transform.Find("TopLeft/HomeBtn/BackBtn").gameObject).onClick = OnBackBtn;
        MyEventListener.Get(transform.Find("TopLeft/HomeBtn/Guide_TopBar_HomeBtn").gameObject).onClick = OnHomeBtn;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_CardsBtn").gameObject).onClick = OnShowCard;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_BagBtn").gameObject).onClick = OnShowBag;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_EquipBtn").gameObject).onClick = OnShowEquip;
        MyEventListener.Get(transform.Find("MainMenu/ChatBtn").gameObject).onClick = OnShowChat;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/PlayerHead/Icon&Seting")).onClick = OnSetting;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn")).onClick = OnTaskMission;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_PokedexBtn")).onClick = OnPokedex;
        MyEventListener.Get(menuBtn).onClick = OnMenuClick;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/Gold/AddGold")).onClick = OnAddGold;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/Diamond/AddDiamond")).onClick = OnAddDiamond;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/Coupons/AddCoupons")).onClick = OnAddCoupons;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_Main_FriendsBtn")).onClick = OnFriendBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/MailBtn")).onClick = OnMailBtn;
    }
    /// <summary>
    /// 界面显示，即SetActive(true)时调用
    /// </summary>
    protected override void OnShowPanel()
    {
        // Values are refreshed first, then red points are requested, the center menu starts
        // collapsed, and locks match the current level.
        RefreshData();
        CheckMark();
        menuCenterGo.SetActive(false);
        SetAllLock();
    }

    // 设置等级锁定
    internal void SetAllLock()
    {
        // For each of three modules the overlay shows while the player's level is below the
        // module's minLevel: with minLevel 10, level 9 shows it and level 10 hides it. The
        // open-level text is set in both cases.
        var cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Equip_Main.ToString());
        var lv = PlayerData.playerVo.level;
        EquipLock.SetActive(cfg.minLevel > lv);
        LockLevel_Equip.text = Language.text("ui_main_openLv", cfg.minLevel);
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Achievement.ToString());
        SuccessLock.SetActive(cfg.minLevel > lv);
        LockLevel_Success.text = Language.text("ui_main_openLv", cfg.minLevel);
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Friend.ToString());
        FriendLock.SetActive(cfg.minLevel > lv);
        LockLevel_Friend.text = Language.text("ui_main_openLv", cfg.minLevel);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshData()
    {
        // Gold and diamonds are set directly here, not through RefreshGold and RefreshDiamond, so
        // showing the panel does not play their pop tweens.
        RefreshPlayerName();
        RefreshPlayerIcon();
        RefreshLevel();
        RefreshVIPLevel();
        GoldVal.text = PlayerData.playerVo.gold.ToString();
        DiamondVal.text = PlayerData.playerVo.diamond.ToString();
        RefreshCoupons();
    }

    public void RefreshVIPLevel()
    {
    }

    public void RefreshLevel()
    {
        Level.text = "Lv " + PlayerData.playerVo.level;
        // No exp config for the current level is treated as the top level: the bar is full and the
        // label reads MAX.
        TeamExpCfg cfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);
        // The float cast keeps fractional progress, e.g. 300 exp against a cfg.exp of 1200 gives a
        // fill of 0.25.
        ExpBar.fillAmount = cfg == null ? 1 : ((float)PlayerData.playerVo.exp / cfg.exp);
        ExpLabel.text = cfg == null ? "MAX" : TextUtil.GetProgressText(PlayerData.playerVo.exp, cfg.exp, false);
    }

    public void RefreshGold()
    {
        GoldVal.text = PlayerData.playerVo.gold.ToString();
        // Resetting before playing restarts the pop animation each time gold changes, even if the
        // last one already ran.
        TS_GoldVal.ResetToBeginning();
        TS_GoldVal.PlayForward();
    }
    public void RefreshDiamond()
    {
        DiamondVal.text = PlayerData.playerVo.diamond.ToString();
        TS_DiamondVal.ResetToBeginning();
        TS_DiamondVal.PlayForward();
    }
    public void RefreshCoupons()
    {
        // The coupon cap comes from the same per-level exp config as the exp bar; with a config
        // the label shows the coupon count as progress against maxTicket, without one only the
        // count.
        TeamExpCfg cfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);
        CouponsVal.text = cfg == null ? PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.CouponCard).ToString() : TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.CouponCard), cfg.maxTicket, false);
    }
    public void RefreshPlayerName()
    {
        PlayerName.text = PlayerData.playerVo.name;
    }
    public void RefreshPlayerIcon()
    {
        PlayerHeadTex.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        // A null or empty title clears the title frame instead of loading a texture.
        TeamTitleBox.mainTexture = string.IsNullOrEmpty(PlayerData.playerVo.title) ? null : AssetMgr.LoadTexture(PlayerData.playerVo.title);
    }
    /// <summary>
    /// Any click that is not on menuBtn collapses the center menu one frame later; menuBtn is
    /// excluded so its own toggle is not undone, and menuCenterGo is checked again inside the timer
    /// in case it was destroyed in the meantime.
    /// </summary>
    public void OnCameraClick(GameObject go)
    {
        if (!PureSingleton<UIGuidePlayMgr>.instance._isGuidePlaying)
        {
            if (menuCenterGo && go != menuBtn)
            {
                TimerManager.instance.DoFrameOnce(1, new Handler(delegate
                {
                    if (menuCenterGo)
                        menuCenterGo.SetActive(false);
                }));
            }
        }
        else
        {
            // While a guide is playing, outside clicks collapse the menu only if the Guide panel
            // itself is not showing.
            if (!UIManager.Instance.IsOnShowing(EPanelID.Guide) && menuCenterGo && go != menuBtn)
            {
                TimerManager.instance.DoFrameOnce(1, new Handler(delegate
                {
                    if (menuCenterGo)
                        menuCenterGo.SetActive(false);
                }));
            }
            // During a guide, a click on an object named CenterCircle also collapses the menu,
            // unless the button the guide currently points to has menuBtn's name.
            if (go.name.CompareTo("CenterCircle") == 0 && menuBtn.name.CompareTo(UIGuideUtil.CurButtonName) != 0)
            {
                TimerManager.instance.DoFrameOnce(1, new Handler(delegate
                {
                    if (menuCenterGo)
                        menuCenterGo.SetActive(false);
                }));
            }
        }
    }
    void OnMenuClick(GameObject go)
    {
        // Toggles the center menu open or closed based on its own active state.
        bool status = menuCenterGo.activeSelf;
        menuCenterGo.SetActive(!status);
    }
    /// <summary>
    /// 检查红点
    /// </summary>
    public void CheckMark()
    {
        // Only asks RedPointManager to check the main-top red points; the mark objects are
        // switched by the RedPoint message handlers below, which UIMainTopLogic subscribes.
        PureSingleton<RedPointManager>.instance.CheckMainTop();
    }
    /// <summary>
    /// Each of these mark setters shows its red dot when status is true and hides it when false.
    /// </summary>
    public void CheckChatMark(bool status)
    {
        ChatMark.SetActive(status);
    }
    public void CheckBagMark(bool status)
    {
        BagMark.SetActive(status);
    }
    public void CheckAchievementMark(bool status)
    {
        AchievementMark.SetActive(status);
    }
    public void CheckEquipMark(bool status)
    {
        EquipMark.SetActive(status);
    }
    public void CheckCardMark(bool status)
    {
        CardMark.SetActive(status);
    }
    public void CheckFunctionMark(bool status)
    {
        FunctionMark.SetActive(status);
    }
    internal void SetMailMark(bool status)
    {
        MailMark.SetActive(status);
    }
    internal void SetFriendMark(bool status)
    {
        FriendMark.SetActive(status);
    }
    #endregion
}
