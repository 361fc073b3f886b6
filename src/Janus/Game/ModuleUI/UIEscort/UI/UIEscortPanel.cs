/*
 * Main escort screen. On show it fills the reward box count, the loot count and buy price, and the
 * convoy list, then starts a 1 s looping timer that rebuilds the list; OnHidePanel removes that
 * timer. RefreshAllCar restarts the CreateCar coroutine, which updates existing car items at once,
 * creates missing ones one per frame and hides leftovers. The rule panel is opened and closed
 * through ShowRulePanel and HideRulePanel.
 */
using System.Collections;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;


public class UIEscortPanel : UIBasePanel
{

    /// <summary>
    /// AddDelegate copies these delegates into the button listeners, so they must be assigned
    /// before it runs.
    /// </summary>
    public UIEventListener.VoidDelegate OnEscort;
    public UIEventListener.VoidDelegate OnRefresh;
    public UIEventListener.VoidDelegate OnGetReward;
    public UIEventListener.VoidDelegate OnBuyLoot;
    public UIEventListener.VoidDelegate OnTips;
    public UIEventListener.VoidDelegate OnEvent;
    public UIEventListener.VoidDelegate OnCloseEvent;

    GameObject Grid;
    GameObject PART_HusongChe;
    /// <summary>
    /// Pool of car items. It only grows, and surplus items are hidden.
    /// </summary>
    List<UIEscortCarItem> allCar = new List<UIEscortCarItem>();

    private UILabel BoxNum;
    private GameObject BuyTimes;
    private UILabel BuyCost;
    private UILabel LootTimes;
    private GameObject RulePanel;
    private UIScrollView RuleDragView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        Grid = GameObjectUtil.FindChildGO(transform, "cheduiPanel/Grid");
        BoxNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "gongnengPanel/baoxiang/Label");
        BuyTimes = GameObjectUtil.FindChildGO(transform, "BuyTimes");
        BuyCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "BuyTimes/CostD/Label");
        LootTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "LootTimes/Label");

        RulePanel = GameObjectUtil.FindChildGO(transform, "gongnengPanel/RulePanel");
        RuleDragView = GameObjectUtil.FindChildComponent<UIScrollView>(RulePanel, "Panel");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "StarHusong")).onClick = OnEscort;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "gongnengPanel/Refresh")).onClick = OnRefresh;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "gongnengPanel/baoxiang/xiangBtn")).onClick = OnGetReward;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BuyTimes")).onClick = OnBuyLoot;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "gongnengPanel/wenhao")).onClick = OnTips;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LookLog")).onClick = OnEvent;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "gongnengPanel/RulePanel/ColsedBtn")).onClick = OnCloseEvent;
    }

    protected override void OnShowPanel()
    {
        RefreshBoxNum();
        RefreshLootCount();
        RefreshAllCar();
        // Rebuilds the convoy list every 1000 ms while the panel is shown; OnHidePanel stops it.
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(RefreshAllCar));
    }

    internal void RefreshLootCount()
    {
        var escortInfo = PureSingleton<UIEscortDataMgr>.instance.escortInfo;

        // The buy button is shown only when no loot attempts remain.
        BuyTimes.SetActive(escortInfo.gadgetNum <= 0);

        // The price row is chosen by purchases made plus one. With none bought yet, row 1's
        // buyGadget value is shown.
        BuyCountCfg nextCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(escortInfo.buyGadgetNum + 1);
        BuyCost.text = nextCfg.buyGadget.ToString();

        // Shows the remaining loot count against WorldRule.convoy_can_gadget_num.
        LootTimes.text = TextUtil.GetProgressText(escortInfo.gadgetNum, WorldRule.convoy_can_gadget_num);
    }

    internal void RefreshBoxNum()
    {
        // Counts the convoys whose finish time has passed on the server clock.
        int boxNum = PureSingleton<UIEscortDataMgr>.instance.escortInfo.CanGetList.Count;
        BoxNum.text = boxNum.ToString();
    }

    internal IEnumerator CreateCar()
    {
        var allCarData = PureSingleton<UIEscortDataMgr>.instance.escortInfo.canGatList;
        int carCount = allCarData.Count;

        for (int i = 0; i < carCount; i++)
        {
            // Waits one frame before each new item, so creation is spread across frames. With 2
            // items and 4 entries, entries 0 and 1 update at once, item 2 is created on the next
            // frame and item 3 on the frame after.
            if (i >= allCar.Count)
            {
                yield return null;
                CreateCarItem();
            }

            allCar[i].UpdateItem(allCarData[i]);
        }

        // Hides the items beyond the current entry count.
        for (int i = carCount; i < allCar.Count; i++)
        {
            allCar[i].go.SetActive(false);
        }
    }

    void CreateCarItem()
    {
        if (PART_HusongChe == null)
        {
            PART_HusongChe = AssetMgr.LoadUIPrefab("UI_HuSong/PART_HusongChe");
        }

        GameObject husongChe = GameObjectUtil.AddChild(Grid, PART_HusongChe);
        allCar.Add(new UIEscortCarItem(husongChe));
    }

    public void RefreshAllCar()
    {
        // Stops the previous run before starting a new one. Otherwise two overlapping runs from
        // the 1 s loop could both append items for the same index. This stops every coroutine on
        // this component.
        StopAllCoroutines();
        StartCoroutine(CreateCar());
    }

    protected override void OnHidePanel()
    {
        // Drops the looping refresh started in OnShowPanel.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(RefreshAllCar));
    }

    public void ShowRulePanel()
    {
        RulePanel.SetActive(true);
        // Scrolls the rule text back to the top each time the panel is opened.
        ScrollViewUtil.ResetPositionToTop(RuleDragView);
    }

    public void HideRulePanel()
    {
        RulePanel.SetActive(false);
    }
}
