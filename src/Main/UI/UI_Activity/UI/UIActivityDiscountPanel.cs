/*
 * Shows a time-limited random activity panel. On show it checks IAP receipts, loads the current
 * activity config, fills two description labels, starts a countdown, and fills three card slots
 * and three item slots from the reward drop group. Buy and close clicks go to delegates set from
 * outside. TSetDigging lowers the shared diff field on each timer tick and, once it reaches zero
 * or below, hides the panel and removes its handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UIFramework;

/*
 *
 * 今日打折
 *
 * **********/
public class UIActivityDiscountPanel : UIBasePanel
{
    /// <summary>
    /// Read when AddDelegate runs, so assign OnBuy and OnClose before that; onClick keeps the
    /// delegate held at that moment, not later reassignments.
    /// </summary>
    public UIEventListener.VoidDelegate OnBuy;
    public UIEventListener.VoidDelegate OnClose;

    internal RandomActivityCfg curData;         // 当期的Cfg 配置表数据
    UILabel des1Label;                          // 第一行描述文本
    UILabel des2Label;                          // 第二行描述文本
    UILabel DeleteTime;                         // 倒计时文本
    UIGrid grid;                                // 奖励区域 grid

    List<PartCardItem> cardItems = new List<PartCardItem>();
    List<UIBagItem> bagItems = new List<UIBagItem>();

    /// <summary>
    /// Seconds left, set in OnShowPanel and lowered by one on each TSetDigging call.
    /// </summary>
    public int diff;                            // 计算用 的倒计时数据

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        des1Label = GameObjectUtil.FindChildComponent<UILabel>(transform, "towLabel/des1Label");
        des2Label = GameObjectUtil.FindChildComponent<UILabel>(transform, "towLabel/des2Label");
        DeleteTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "DeleteTime/Label");
        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Panel/Grid");
        // Three fixed slots of each kind, found by suffix 0 to 2, cap how many cards and items can
        // be shown.
        for (int i = 0; i < 3; i++)
        {
            bagItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(transform, "Panel/Grid/PART_Item" + i)));
            cardItems.Add(new PartCardItem(GameObjectUtil.FindChildGO(transform, "Panel/Grid/PART_Card" + i)));
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BuyBtn")).onClick = OnBuy;
    }

    protected override void OnShowPanel()
    {
        MyIAP.instance.CheckIAPReceipt();
        // 初始化数据
        curData = BaseCfgHelper<RandomActivityCfgHelper, RandomActivityCfg>.instance.GetCfg(UIActivityDataMgr.instance.currRandomActivityId);
        // On a missing config the method returns before any label, timer or slot is set.
        if (curData == null)
        {
            OutLog.LogError("UIActivityDataMgr.instance.currRandomActivityId id out of range,id=" + UIActivityDataMgr.instance.currRandomActivityId);
            return;
        }

        des1Label.text = Language.text(curData.des1);
        des2Label.text = Language.text(curData.des2);

        // Only a positive value starts the loop; zero or less shows 0 and marks the activity
        // closed at once.
        diff = TimerUtils.timeDifferenceInt(UIActivityDataMgr.instance.remainingTime);

        // 开始倒计时
        if (diff > 0)
        {
            DeleteTime.text = TimerUtils.ToTimeStringMS(diff);
            TimerManager.instance.DoLoop(1000, new Handler(TSetDigging));
        }
        else
        {
            DeleteTime.text = TimerUtils.ToTimeStringMS(0f);
            UIActivityDataMgr.instance.RandomActivityOpen = false;
        }

        // 初始化控件数据
        List<DropOutCfg> items = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance
                            .GetByGroup(UIActivityDataMgr.instance.randomActivityInfo.currRandomActivityRewardId);

        // 卡牌初始化
        if (items == null)
        {
            OutLog.LogError("DropOutCfg Is Null" + UIActivityDataMgr.instance.randomActivityInfo.currRandomActivityRewardId);
            return;
        }
        // Entries with a nonzero cardId are cards and the rest are items. With 2 cards and 4
        // items, card slots 0 and 1 are filled, card slot 2 is hidden, and item slots take the
        // first three items.
        List<DropOutCfg> cardsCfg = items.FindAll((DropOutCfg a) => { return a.cardId != 0; });

        for (int i = 0; i < cardItems.Count; i++)
        {
            if (i >= cardsCfg.Count)
            {
                cardItems[i].go.SetActive(false);
            }
            else
            {
                cardItems[i].UpdateItem(
                    BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardsCfg[i].cardId),
                    cardsCfg[i].star);
            }
        }
        //  道具初始化
        items = items.FindAll((DropOutCfg a) => { return a.cardId == 0; });
        for (int i = 0; i < bagItems.Count; i++)
        {
            if (i >= items.Count)
            {
                bagItems[i].go.SetActive(false);
            }
            else
            {
                bagItems[i].UpdateItem(items[i]);
            }
        }
        // Asks the grid to lay out its children again after slots were filled or hidden.
        grid.repositionNow = true;
    }

    // 倒计时
    public void TSetDigging()
    {
        // From diff 3 the label shows 2, 1, then 0, and the zero branch ends the countdown.
        diff--;
        DeleteTime.text = TimerUtils.ToTimeStringMS(diff);

        // 倒计时结束
        if (diff == 0)
        {
            // Marks the activity closed before the panel hides.
            UIActivityDataMgr.instance.RandomActivityOpen = false;
            Hide();
            TimerManager.instance.RemoveHandler(new Handler(this.TSetDigging));
        }

        // 出现错误,可能的问题null
        if (diff < 0)
        {
            // Covers ticks that arrive after the count has passed zero; it hides the panel and
            // removes the handler without changing RandomActivityOpen.
            OutLog.Log(" TSetDigging : Check Error MoreSend.");
            Hide();
            TimerManager.instance.RemoveHandler(new Handler(this.TSetDigging));
        }
    }

    protected override void OnHidePanel()
    {
        if (cardItems != null)
        {
            // Each slot wrapper is disposed on hide, and base.OnHidePanel runs after both lists.
            cardItems.ForEach((PartCardItem item) => { item.Dispose(); });
        }
        if (bagItems != null)
        {
            bagItems.ForEach((UIBagItem item) => { item.Dispose(); });
        }

        base.OnHidePanel();
    }
}
