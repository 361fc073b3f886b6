/*
 * Main dan arena screen: it shows the season time windows, medal count, dan, star score, win rate,
 * player icon and frame, and the daily reward box with its progress. Button actions come from the
 * public delegate fields, which AddDelegate copies into the listeners. A press on the closed box
 * shows the daily reward for the player's dan. UpdateData reads UIJJCDataMgr.JJCInfoVo and also
 * refreshes the medal count and box, while RefreshBox and SetMedal can be called alone for partial
 * updates.
 */
using UIFramework;
using UnityEngine;

public class UIJJCPanel : UIBasePanel
{
    /// <summary>
    /// These are assigned from outside; AddDelegate copies each field's current value into a
    /// listener, so a field set after AddDelegate runs is not used.
    /// </summary>
    public UIEventListener.VoidDelegate OnIntoBattle;
    public UIEventListener.VoidDelegate OnShop;
    public UIEventListener.VoidDelegate OnRecord;
    public UIEventListener.VoidDelegate OnRule;
    public UIEventListener.VoidDelegate OnGetBox;
    public UIEventListener.VoidDelegate OnRank;
    //赛季时间
    private UILabel seasonTime;
    //功勋点数
    private UILabel medalCount;
    //段位名称
    private UILabel danNameLabel;
    //段位图片
    private UISprite danSprite;
    //星值
    private UILabel StarNum;
    //胜率
    private UILabel WinPro;
    //玩家头像框
    private UITexture KuangIcon;
    //玩家头像
    private UITexture Icon;

    //大宝箱进度条
    private UISprite BoxProgress;
    //大宝箱进度文字
    private UILabel BoxProgressText;
    //关闭宝箱
    private GameObject Closed;
    //领取完的宝箱
    private GameObject Opened;
    //逐鹿御景纹理
    private UITexture HeroTexture;
    //逐鹿御景说明滚动区域
    private UIScrollView DescriptionPanel;
    //说明框
    private UITrainingCampInstructionBox InstructionBox;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        seasonTime = transform.Find("Season/SeasonTime").GetComponent<UILabel>();
        medalCount = transform.Find("Guide_JJC_MedalCount/Label").GetComponent<UILabel>();
        danNameLabel = transform.Find("PlayerRank/RankName").GetComponent<UILabel>();
        danSprite = transform.Find("PlayerRank/Rank").GetComponent<UISprite>();
        StarNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "PlayerRank/Star/StarNumber");
        WinPro = GameObjectUtil.FindChildComponent<UILabel>(transform, "WinPro/Label");
        KuangIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "PlayerIcon/KuangIcon");
        Icon = GameObjectUtil.FindChildComponent<UITexture>(transform, "PlayerIcon/Icon");
        BoxProgress = GameObjectUtil.FindChildComponent<UISprite>(transform, "Awards/Closed/di/tiao");
        BoxProgressText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Awards/Closed/di/jinduLabel");
        Closed = GameObjectUtil.FindChildGO(transform, "Awards/Closed");
        Opened = GameObjectUtil.FindChildGO(transform, "Awards/Opened");
        DescriptionPanel = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Season/DescriptionPanel");
        HeroTexture = GameObjectUtil.FindChildComponent<UITexture>(transform, "Season/HeroTexture");

        InstructionBox = new UITrainingCampInstructionBox(GameObjectUtil.FindChildGO(transform, "Instruction_bao"));
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("Guide_Fight_FightBtn").gameObject).onClick = OnIntoBattle;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_JJC_ShopBtn")).onClick = OnShop;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RecordBtn")).onClick = OnRecord;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ExplainBtn")).onClick = OnRule;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform,"RANKingBtn")).onClick = OnRank;
        MyEventListener.Get(Closed).onClick = OnGetBox;
        // The instruction box's visibility follows the bool passed in, and it is filled only when
        // that bool is true, with the dayReward of the player's current dan placed at the closed
        // box's local position.
        MyEventListener.Get(Closed).AddDelayPress(delegate(GameObject g, bool b)
        {
            InstructionBox.go.SetActive(b);
            if (b)
            {
                InstructionBox.UpdateData(RewardCfgHelper.instance.GetCfg(DanCfgHelper.instance.GetCfg(PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.myDan).dayReward),Closed.transform.localPosition);
            }
        }, 300);
    }

    protected override void OnShowPanel()
    {
        SetSeasonTime();
        UpdateData();
        // The description scroll is moved back to the top on each show.
        ScrollViewUtil.ResetPositionToTop(DescriptionPanel);
        HeroTexture.mainTexture = AssetMgr.LoadIcon(WorldRule.arena_treasure_heroTexture);
    }

    public void UpdateData()
    {
        UIJJCNetVo.GetArenaInfoSVo jjcInfoVo = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo;
        DanCfg myDanCfg = DanCfgHelper.instance.GetCfg(jjcInfoVo.myDan);
        danNameLabel.text = myDanCfg.name;
        danSprite.spriteName = myDanCfg.icon;
        StarNum.text = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.score.ToString();
        // Sum of draws, totalFiaureNum and wins.
        int totalNum = jjcInfoVo.totalDrawNum + jjcInfoVo.totalFiaureNum + jjcInfoVo.totalWinNum;
        // Truncated percentage, e.g. 3 wins out of 8 gives 37.5, shown as 37.
        int winProgress = (int)(((float)jjcInfoVo.totalWinNum / (float)totalNum) * 100);
        // With no battles the float division is 0/0, which gives NaN, so the result is forced to 0
        // here.
        if (totalNum == 0)
        {
            winProgress = 0;
        }
        WinPro.text = Language.text("ui_jjc_winPro", totalNum, jjcInfoVo.totalWinNum, winProgress);
        Icon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        // Without a title the frame texture is left as it is; OnHidePanel clears it, so a fresh
        // show starts with none.
        if (!string.IsNullOrEmpty(PlayerData.playerVo.title))
        {
            KuangIcon.mainTexture = AssetMgr.LoadTexture(PlayerData.playerVo.title);
        }
        SetMedal();
        RefreshBox();
    }

    public void RefreshBox()
    {
        UIJJCNetVo.GetArenaInfoSVo jjcInfoVo = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo;

        int dayNum = jjcInfoVo.dayDrawNum + jjcInfoVo.dayFiaureNum + jjcInfoVo.dayWinNum;

        // Exactly one of the closed and opened boxes is active, depending on isGetDailyReward;
        // only the closed one carries the click and press handlers.
        Closed.SetActive(!jjcInfoVo.isGetDailyReward);

        Opened.SetActive(jjcInfoVo.isGetDailyReward);
        BoxProgressText.text = UIJJCUtil.GetProgress(dayNum, WorldRule.arena_daily_reward_limit);
        // Ratio of today's battles to the limit, e.g. 3 of 5 gives 0.6; the float cast avoids
        // integer division.
        BoxProgress.fillAmount = (float)dayNum / WorldRule.arena_daily_reward_limit;
    }

    public void SetMedal()
    {
        medalCount.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Medal).ToString();
    }

    public void SetSeasonTime()
    {
        // Formats each window as its start hour to its start plus duration, with two-digit hours;
        // e.g. starts 9 and 20 with a duration of 2 give "09:00-11:00;20:00-22:00".
        seasonTime.text = string.Format("{0:D2}:00-{1:D2}:00;{2:D2}:00-{3:D2}:00", WorldRule.firstRealTimeStart, WorldRule.firstRealTimeStart + WorldRule.real_arena_time_left, WorldRule.secondRealTimeStart, WorldRule.secondRealTimeStart + WorldRule.real_arena_time_left);
    }

    protected override void OnHidePanel()
    {
        if (KuangIcon)
        {
            KuangIcon.mainTexture = null;
        }

        if (Icon)
        {
            Icon.mainTexture = null;
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
