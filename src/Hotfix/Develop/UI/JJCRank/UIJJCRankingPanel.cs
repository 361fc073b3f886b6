/*
 * The main ranked-arena screen. It shows a looping grid of roles from
 * UIJJCRankDataMgr.JJCRankInfo, the player's rank, remaining fights and medal count, plus seven
 * buttons whose handlers the owner supplies. Showing the panel sets isOnJJCRank and fills every
 * value, and hiding clears the flag. Updata, RefreshFightTimes and RefreshMedal are public so they
 * can be called again when data changes; each one reads the managers afresh rather than caching.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRankingPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnShop;
    public UIEventListener.VoidDelegate OnRefresh;
    public UIEventListener.VoidDelegate OnAddTimes;
    public UIEventListener.VoidDelegate OnLogic;
    public UIEventListener.VoidDelegate OnRule;
    public UIEventListener.VoidDelegate OnSetTeam;
    public UIEventListener.VoidDelegate OnRank;

    LoopGrid<UIJJCRankingItem> rankGrid;
    private UILabel MyRank;
    private UILabel FightTimes;
    private UILabel MedalCount;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        // The grid builds its items from the PART_Ranking prefab under Panel/Grid, scrolls with
        // the Panel scroll view, and receives this panel as its owner.
        rankGrid = new LoopGrid<UIJJCRankingItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Ranking/PART_Ranking", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"), this);
        rankGrid.SetGridMessage(200f, 116f, 1);
        MyRank = GameObjectUtil.FindChildComponent<UILabel>(transform, "MyRank");
        FightTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "FightTimes/Label");
        MedalCount = GameObjectUtil.FindChildComponent<UILabel>(transform, "Medal/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ShopBtn")).onClick = OnShop;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RefreshBtn")).onClick = OnRefresh;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "FightTimes/AddBtn")).onClick = OnAddTimes;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RecordBtn")).onClick = OnLogic;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ExplainBtn")).onClick = OnRule;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "SetTeamBtn")).onClick = OnSetTeam;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RANKingBtn")).onClick = OnRank;
    }

    protected override void OnShowPanel()
    {
        PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank = true;
        Updata();
        RefreshMedal();
    }

    public void Updata()
    {
        // Each call replaces the whole grid content with the current roleList, so it must be
        // called again after JJCRankInfo is replaced.
        rankGrid.ResetData(ListUtil.ToObjectList(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.roleList));
        MyRank.text = Language.text("ui_my_rank", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank);
        RefreshFightTimes();
    }

    public void RefreshFightTimes()
    {
        FightTimes.text = Language.text("ui_ranking_num", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount);
    }

    public void RefreshMedal()
    {
        // The medal count is the bag amount of the item whose id is MoneyType.Medal cast to int.
        MedalCount.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Medal).ToString();
    }

    protected override void OnHidePanel()
    {
        PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank = false;
        // The flag is cleared first and the grid is released before the base hide. Unused assets
        // are unloaded last, once this panel no longer holds the grid.
        rankGrid.Dispose();
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
