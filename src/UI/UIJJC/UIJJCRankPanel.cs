/*
 * Rank panel with two tabs that share one looping grid. Tab 0 shows the ranking arena list from
 * UIJJCRankDataMgr and tab 1 the dan arena list from UIJJCDataMgr, each with its own header view.
 * A click on an unselected tab only sends that tab's data request. OnGroupChange swaps the header
 * views and refills the grid from the stored list. On show, the tab given in the panel data is
 * selected, or tab 1 by default.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIJJCRankPanel : UIBasePanel
{
    LoopGrid<UIJJCRankItem> rankGrid;

    GameObject Tips;
    // 排行榜
    internal UIGroup RankGroup;
    // 当前选择的页签index
    internal int CurrnetIndex;

    UIJJCDanRankView danView;

    UIRankingRankView rankingView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must hold a boxed int; with no panel data, the dan tab at index 1 is
        // chosen.
        CurrnetIndex = panelData != null ? (int)panelData.data : 1;
    }

    protected override void OnBindPanelElements()
    {
        danView = new UIJJCDanRankView(GameObjectUtil.FindChildGO(transform, "duanweisai"));

        rankingView = new UIRankingRankView(GameObjectUtil.FindChildGO(transform, "paimingsai"));

        rankGrid = new LoopGrid<UIJJCRankItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Ranking/PART_Rank", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"), null, null);
        rankGrid.SetGridMessage(200f, 116f, 1);

        Tips = GameObjectUtil.FindChildGO(transform, "Panel/Tips");

        List<GameObject> groupList = new List<GameObject>();

        var groupParent = transform.Find("StorageTab");
        // Tab buttons are looked up as Btn_0, Btn_1 and so on, one per child of StorageTab, so
        // each tab's index is the number in its name.
        for (int i = 0; i < groupParent.childCount;i++)
        {
            groupList.Add(GameObjectUtil.FindChildGO(groupParent,"Btn_"+i));
        }

        RankGroup = new UIGroup(groupList, OnGroupChange, OnGroupClick);
    }

    bool OnGroupClick(int index)
    {
        // Clicking the tab already selected sends no request.
        if (RankGroup.value == index)
        {
            return false;
        }

        if (index == 0)
        {
            // 发送排行榜排名赛数据请求
            UIJJCRankRequest.GetRankingRank();
        }
        else if (index == 1)
        {
            // 发送排行榜段位赛数据请求
            UIJJCRequest.GetArenaRank();
        }
        // Returns false on every path, whether or not a request was sent.
        return false;
    }

    void OnGroupChange(int index)
    {
        List<object> list = null;

        if (index == 0 )
        {
            rankingView.UpdateView();

            danView.HideView();

            list =ListUtil.ToObjectList(PureSingleton<UIJJCRankDataMgr>.instance.rankSvo.ranks);
        }
        else if (index == 1)
        {
            danView.UpdateView();

            rankingView.HideView();

            list = ListUtil.ToObjectList(PureSingleton<UIJJCDataMgr>.instance.ranks);
        }

        // An index other than 0 or 1 leaves list null, which is passed to the grid and shows Tips.
        rankGrid.ResetData(list, true);

        Tips.SetActive(list == null || list.Count == 0);
    }

    protected override void OnShowPanel()
    {
        RankGroup.Change(CurrnetIndex);
    }

    protected override void OnHidePanel()
    {
        // The null checks cover a hide that comes before OnBindPanelElements has created these
        // objects.
        if (rankGrid != null)
        {
            rankGrid.Dispose();
        }

        if (danView != null)
        {
            danView.HideView();
        }

        if (rankingView !=null)
        {
            rankingView.HideView();
        }

        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
