/*
 * Main panel of the time-limited treasure activity. On show it loads the hero texture and texts,
 * and picks the one-draw and ten-draw configs with their diamond costs. RefreshPanel then fills
 * the player's score, rank and the ranking list from UIActivityDataMgr. Button actions are
 * delegates that UIActivityTimeTreasureLogic assigns and AddDelegate binds; the logic's message
 * observers also call RefreshPanel and ShowRewardView. On hide it clears the texture, disposes the
 * list grid and reward view, and unloads unused assets.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIActivityTimeTreasurePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnCheckReward;
    public UIEventListener.VoidDelegate OnGetOne;
    public UIEventListener.VoidDelegate OnGetTen;

    UITexture HeroTex;
    UILabel HeroDesc;
    UILabel MyPointsLabel;
    UILabel MyRankLabel;            // 当前玩家排名
    UILabel TimeLabel;              // 活动时间描述

    /// <summary>
    /// Read by the treasure logic's draw handlers for the cost check and the request id.
    /// </summary>
    internal TreasureTypeCfg oneType;
    UILabel OneCost;
    internal TreasureTypeCfg tenType;
    UILabel TenCost;


    // 积分列表滚动
    LoopGrid<UIActivityScoreRankItem> PointsListGrid;
    GameObject PART_PointsList;
    UIScrollView PointListView;

    UIActivityRewardView rewardView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        this.HeroTex = GameObjectUtil.FindChildComponent<UITexture>(transform, "HeroTex/Tex");
        this.HeroDesc = GameObjectUtil.FindChildComponent<UILabel>(transform, "HeroTex/Scroll View/Label");

        PointListView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "PointsListPanel");
        // The ranking list is a LoopGrid of UIActivityScoreRankItem rows, built from the
        // PART_PointsList prefab and scrolled by PointsListPanel.
        PointsListGrid = new LoopGrid<UIActivityScoreRankItem>(
            GameObjectUtil.FindChildGO(transform, "PointsListPanel/Grid"),
            "UI_Activity/PART_PointsList",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "PointsListPanel"));
        PointsListGrid.SetGridMessage(36, 36);

        this.MyPointsLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "MyPointsLabel");
        this.MyRankLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "MyRankLabel");

        this.TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/TitTimeLabel"); ;

        this.OneCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "GetOne/Label");
        this.TenCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "GetTen/Label");

        // The reward view is bound once to the UI_Reward child. It is only filled and shown when
        // ShowRewardView runs.
        rewardView = new UIActivityRewardView(GameObjectUtil.FindChildGO(transform, "UI_Reward"));
    }

    protected override void AddDelegate()
    {
        // The delegate values are copied here, so the logic class must assign them before this
        // runs.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CheckReward")).onClick = OnCheckReward;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GetOne/GetOneBtn")).onClick = OnGetOne;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GetTen/GetOneBtn")).onClick = OnGetTen;
        
    }

    protected override void OnShowPanel()
    {
        HeroTex.mainTexture = AssetMgr.LoadIcon(WorldRule.activity_treasure_heroTexture);

        HeroDesc.text = Language.text("ui_activity_HeroDesc");
        TimeLabel.text = Language.text("ui_activity_TitTimeTitle", WorldRule.holiday_start_time, WorldRule.holiday_end_time);

        // 初始化几个常量
        var dic = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetCfgByType(SiteType.Activity);
        // Configs are chosen by drawNum: the entry with 1 becomes oneType and the one with 10
        // becomes tenType. Both are read right after, so both must exist among the activity
        // configs.
        oneType = dic.Find((TreasureTypeCfg a) => { return a.drawNum == 1; });
        tenType = dic.Find((TreasureTypeCfg a) => { return a.drawNum == 10; });

        OneCost.text = oneType.costDiamonds.ToString();
        TenCost.text = tenType.costDiamonds.ToString();

        // The list is filled first and then scrolled to the top, so it opens at the first rank.
        RefreshPanel();
        ScrollViewUtil.ResetPositionToTop(PointListView);
    }

    /// <summary>
    /// The int parameter lets this method serve as the Handler&lt;int&gt; for
    /// Activity_GetScoreReward. The whole view is rebuilt, which also refreshes every row's claim
    /// button.
    /// </summary>
    public void ShowRewardView(int gotRewardID = 0)
    {
        rewardView.UpdateView();
    }

    public void RefreshPanel()
    {
        MyPointsLabel.text = Language.text("ui_activity_MyPoint", UIActivityDataMgr.instance.myScore);

        // A rank of -1 means the player has no rank and shows the NonRank text. The model notes
        // that the server sends -1 in that case.
        if (UIActivityDataMgr.instance.myRank == -1)
        {
            MyRankLabel.text = Language.text("ui_activity_MyRank", Language.text("ui_activity_NonRank"));
        }
        else
        {
            MyRankLabel.text = Language.text("ui_activity_MyRank", UIActivityDataMgr.instance.myRank);
        }

        // Entries are copied into a List<object> for ResetData. Each one later reaches
        // UIActivityScoreRankItem.UpdateItem.
        List<object> data = new List<object>();
        UIActivityDataMgr.instance.rands.ForEach((UIActivityScoreRankVo a) => { data.Add(a); });
        PointsListGrid.ResetData(data);
    }

    protected override void OnHidePanel()
    {
        if (HeroTex)
        {
            HeroTex.mainTexture = null;
        }
        if (PointsListGrid != null)
        {
            PointsListGrid.Dispose();
        }
        if (rewardView != null)
        {
            rewardView.Dispose();
        }
        base.OnHidePanel();
        // Runs after the texture reference was cleared above, so the unload can free it.
        Resources.UnloadUnusedAssets();
    }
}
