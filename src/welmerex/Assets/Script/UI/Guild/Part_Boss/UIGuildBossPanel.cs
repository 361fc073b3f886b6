/*
 * Drives the guild boss screen: a row of boss tabs, the chosen boss's description, drops, model
 * and stats, and a lower section that switches between summoning and fighting. RefreshAll reads
 * the guild data manager's boss info into `data`, tints the tabs and selects one through
 * MonsterGroup, whose handler OnBossChange loads that boss's config for the guild's union level
 * and redraws every section. UpdateBtnType must run after `data` is set, since it decides between
 * the call and fight views and starts a one-second loop that counts down the fight time and
 * cooldown. The delegate fields must be assigned before AddDelegate binds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UIGuildBossPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VectorDelegate ModelOnDrag;
    public UIEventListener.VoidDelegate OnCall;
    public UIEventListener.VoidDelegate OnFight;
    public UIEventListener.VoidDelegate OnRank;
    /// <summary>
    /// One button per child of BottomPart, named Boss_Bottom_Btn0 upward, so a button's index
    /// matches a boss config's bossType.
    /// </summary>
    List<UnityEngine.GameObject> allBtn;

    /// <summary>
    /// Pool of drop slots; it only grows, and spare slots are hidden rather than destroyed.
    /// </summary>
    List<UIBagItem> DropItems = new List<UIBagItem>();
    UIScrollView DescView;
    UILabel Desc;
    UIScrollView DropView;
    UIGrid DropGrid;

    internal UIModel ShowingModel;
    UITexture model;
    UILabel Name;
    UILabel Power;
    UILabel Level;

    UnityEngine.GameObject Call;
    UILabel NeedRongyao;
    UILabel selNum;
    UnityEngine.GameObject CallBtn;

    UnityEngine.GameObject Fight;
    UILabel LeaveTime;
    UISprite Blood;
    UILabel BloodNum;

    internal UIGuildBossRankView rankView;
    UILabel CallBtnText;
    /// <summary>
    /// Seconds left in the current fight, decremented once per timer tick.
    /// </summary>
    int diff;
    /// <summary>
    /// Seconds until the fight button can be used again, decremented alongside diff.
    /// </summary>
    int CDDiff;
    
    UILabel rongyao;

    internal UnionBossCfg OnSelectBoss;
    /// <summary>
    /// Boss state copied from the guild data manager by RefreshAll and OnClose; UpdateBtnType and
    /// RefreshHP read it, so it must be loaded before a tab change.
    /// </summary>
    UIGuildNetVo.GetBossInfoSVo data;
    UIGroup MonsterGroup;
    #region 生命周期
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        rongyao = GameObjectUtil.FindChildComponent<UILabel>(transform, "rongyao");

        allBtn = new  List<UnityEngine.GameObject>();

        var LeftBtnParent = transform.Find("BottomPart");
        var childCount = LeftBtnParent.childCount;
        for (int i = 0; i < childCount; i++)
        {
            allBtn.Add(GameObjectUtil.FindChildGO(LeftBtnParent,"Boss_Bottom_Btn" + i));
        }

        // The group is built with OnBossChange as its handler, so each Change call below reloads
        // the panel for the chosen index.
        MonsterGroup = new UIGroup(allBtn, OnBossChange);

        DescView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Infor/chuanshuo/DescView");
        Desc = GameObjectUtil.FindChildComponent<UILabel>(transform, "Infor/chuanshuo/DescView/Label");


        DropView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Infor/Panel");
        DropGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Infor/Panel/Grid");

        model = GameObjectUtil.FindChildComponent<UITexture>(transform, "CenterPart/model");
        Name = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/NameTit/Label");
        Power = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/PowerFight/NumLable");
        Level = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/PowerFight/LvBoss");

        Call = GameObjectUtil.FindChildGO(transform, "CenterPart/Call");
        CallBtn = GameObjectUtil.FindChildGO(transform, "CenterPart/Call/CallBtn");
        NeedRongyao = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Call/NeedRongyao");
        selNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Call/selNum");


        Fight = GameObjectUtil.FindChildGO(transform, "CenterPart/Fight");
        LeaveTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Fight/LeaveTime/Label");
        Blood = GameObjectUtil.FindChildComponent<UISprite>(transform, "CenterPart/Fight/Blood/tiao");
        BloodNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Fight/Blood/BloodNum");

        rankView = new UIGuildBossRankView(GameObjectUtil.FindChildGO(transform, "HitRankPanel"));

        CallBtnText = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Fight/CallBtn/Label");
    }

    /// <summary>
    /// The listeners receive whatever delegates the fields hold at this moment; assigning a field
    /// later does not rebind the click or drag.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(model.gameObject).onDrag = ModelOnDrag;
        MyEventListener.Get(CallBtn).onClick = OnCall;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CenterPart/Fight/CallBtn")).onClick = OnFight;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "HitRankBtn")).onClick = OnRank;
    }

    private void OnBossChange(int index)
    {
        // The index from the tab group is used together with the guild's union level to look up
        // the config, so the same tab can show a different boss at a different union level.
        OnSelectBoss = BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>.instance.GetCfg(PureSingleton<UIGuildDataMgr>.instance.guildData.unionLv, index);
        UpdateDescription();
        UpdateDrop();
        UpdateInfo();
        UpdateBtnType();
    }

    void UpdateBtnType()
    {
        // A nonzero currBossId means a boss fight is in progress; zero means a boss can be
        // summoned.
        var isNowFight = (data.currBossId != 0);
        Call.SetActive(!isNowFight);
        Fight.SetActive(isNowFight);

        // Clears any loop left from an earlier refresh so that two loops never decrement the
        // counters at the same time.
        RemoveTimer();
        if (isNowFight)
        {
            diff = TimerUtils.timeDifferenceInt(data.leaveTime);
            CDDiff = TimerUtils.timeDifferenceInt(data.nextBattleBossTime);
            LeaveTime.text = TimerUtils.ToTimeStringMS(diff);
            // While the cooldown is still running the fight button is grayed and shows the
            // remaining time instead of its caption.
            if (CDDiff > 0)
            {
                ColorUtil.Gray(CallBtnText.transform.parent.gameObject,true);
                CallBtnText.text = TimerUtils.ToTimeStringMS(CDDiff);
            }
            else
            {
                ColorUtil.Colour(CallBtnText.transform.parent.gameObject);
                CallBtnText.text = Language.text("UI_JJC_Fight");
            }
           
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(RefreshLeaveTime));
            RefreshHP();

        }
        else
        {
            // Only managers get a coloured summon button; other members see it grayed.
            if (UIGuildUtil.IsManager())
            {
                ColorUtil.Colour(CallBtn);
            }
            else
            {
                ColorUtil.Gray(CallBtn, true);
            }
            NeedRongyao.text = UIGuildUtil.GetNeedHonor(OnSelectBoss.needHonor);
            selNum.text = UIGuildUtil.GetSelNum(data.restCallCount);
        }
    }
    void RefreshLeaveTime()
    {
        // Each tick takes one second off both counters; with diff at 2 the label shows 1, then 0,
        // and the loop is removed on that tick.
        diff--;
        CDDiff--;
        if (diff >= 0)
        {
            LeaveTime.text = TimerUtils.ToTimeStringMS(diff);
        }
        if (diff <= 0)
        {
            RemoveTimer();
        }

        // The cooldown label only updates while the loop lives, so if diff reaches 0 first the
        // cooldown text stops where it is.
        if (CDDiff > 0)
        {
            CallBtnText.text = TimerUtils.ToTimeStringMS(CDDiff);
        }
        // Tested with equality, so the caption and colour are restored only once, on the tick the
        // cooldown hits exactly 0.
        if (CDDiff == 0)
        {
            CallBtnText.text = Language.text("UI_JJC_Fight");
            ColorUtil.Colour(CallBtnText.transform.parent.gameObject);
        }
    }
    public void RemoveTimer()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(RefreshLeaveTime));
    }

    void UpdateInfo()
    {
        // The model is created once and then reused, with UpdateModel swapping in the new monster.
        if (ShowingModel == null)
        {
            ShowingModel = new UIModel(OnSelectBoss.monster);
        }
        else
        {
            ShowingModel.UpdateModel(OnSelectBoss.monster);
        }
        model.mainTexture = ShowingModel.modelTexture;

        Name.text = OnSelectBoss.name;
        Power.text = OnSelectBoss.FightForce.ToString();
        Level.text = UIGuildUtil.GetBuildLv(OnSelectBoss.bossLevel);
    }

    void UpdateDescription()
    {
        ScrollViewUtil.ResetPositionToTop(DescView);
        Desc.text = OnSelectBoss.description;
    }

    /// <summary>
    /// Reuses pooled slots: with 5 slots and 3 drops, slots 0 to 2 are updated and 3 and 4 are
    /// hidden; with 7 drops, 2 new slots are created first.
    /// </summary>
    void UpdateDrop()
    {
        ScrollViewUtil.ResetPositionToTop(DropView);
        UIBagItem temp;
        var starNum = OnSelectBoss.DropItemList.Count;
        if (DropItems.Count < starNum)
        {
            var num = starNum - DropItems.Count;
            for (int i = 0; i < num; i++)
            {
                temp=  BagItemUtil.GetBagItem(DropGrid.gameObject);
                DropItems.Add(temp);
            }
        }
        for (int i = 0; i < DropItems.Count; i++)
        {
            if (i < OnSelectBoss.DropItemList.Count)
            {
                DropItems[i].UpdateItem(OnSelectBoss.DropItemList[i]);
            }
        }
        if (OnSelectBoss.DropItemList.Count < DropItems.Count)
        {
            for (int i = OnSelectBoss.DropItemList.Count; i < DropItems.Count; i++)
            {
                DropItems[i].go.SetActive(false);
            }
        }
        // Asks the grid to lay out its children again, since the set of active slots may have
        // changed.
        DropGrid.repositionNow = true;
    }

    protected override void OnShowPanel()
    {
        RefreshAll();
    }
    #endregion

    internal void RefreshAll()
    {
        rongyao.text = PureSingleton<UIGuildDataMgr>.instance.guildData.honor.ToString();
        data = PureSingleton<UIGuildDataMgr>.instance.bossInfo;
        // With no fight running every tab is coloured and the first boss is selected; during a
        // fight only the active boss's tab stays coloured and it is selected.
        if (data.currBossId == 0)
        {
            allBtn.ForEach(trans => ColorUtil.Colour(trans));
            MonsterGroup.Change(0);
        }
        else
        {
            var cfg = BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>.instance.GetCfg(data.currBossId);
            var count = allBtn.Count;
            for (int i = 0; i < count; i++)
            {
                if (i == cfg.bossType)
                {
                    ColorUtil.Colour(allBtn[i]);
                }
                else
                {
                    ColorUtil.Gray(allBtn[i]);
                }
            }

            MonsterGroup.Change(cfg.bossType);
        }

    }

    /// <summary>
    /// Returns the panel to its idle look: every tab coloured and the first boss selected.
    /// </summary>
    internal void OnClose()
    {
        rongyao.text = PureSingleton<UIGuildDataMgr>.instance.guildData.honor.ToString();
        data = PureSingleton<UIGuildDataMgr>.instance.bossInfo;
        allBtn.ForEach(trans => ColorUtil.Colour(trans));
        MonsterGroup.Change(0);
        //重置排行榜缓存
        UIGuildRequest.GetDamageRank();
    }

    internal void RefreshHP()
    {
        // Fill ratio of current to maximum HP, so 250 of 1000 fills a quarter of the bar.
        Blood.fillAmount = ((float)data.bossHP / (float)data.maxBossHp);
        BloodNum.text = TextUtil.GetProgressText(data.bossHP, data.maxBossHp, false);
    }

}
