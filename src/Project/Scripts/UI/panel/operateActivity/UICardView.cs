/*
 * Shows the purchase panel for two cards, each with a buy button and an AfterBuy group that takes
 * its place once the card is bought. OnBindPanelElements runs from the base constructor; it finds
 * each widget by child path and wires the buttons. Buy buttons start an SDK payment using the cost
 * from WorldRule, and claim buttons send a card reward request. UpdateView reads the purchase and
 * daily-claim flags from the shared UIOperateDataMgr cardVo and sets each card's groups, labels
 * and button colouring. It has to run again after those flags change, which
 * UIOperatePanel.RefreshCardView does.
 */
using UnityEngine;
using UIFramework;


public class UICardView : UIOperateBaseView,IDispose
{
    /// <summary>
    /// Month card widgets; the block below repeats the same layout under the ZhizunCard path.
    /// </summary>
    UILabel monthCardDes;
    GameObject monthCardBuyBtn;
    GameObject monthCardGet;
    UILabel monthCardJindu;
    GameObject monthCardGetBtn;
    UILabel monthCardGetNum;

    UILabel superCardDes;
    GameObject superCardBuyBtn;
    GameObject superCardGet;
    UILabel superCardJindu;
    GameObject superCardGetBtn;
    UILabel superCardGetNum;
 

    /// <summary>
    /// Description label above both cards, filled from the activity config.
    /// </summary>
    UILabel Des;
    public UICardView(GameObject go, UIOperatePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        monthCardDes = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/MonthCard/MissionSya");

        monthCardBuyBtn= GameObjectUtil.FindChildGO(go.transform, "Panel/MonthCard/BuyBtn");
        monthCardGet= GameObjectUtil.FindChildGO(go.transform, "Panel/MonthCard/AfterBuy");
        monthCardJindu= GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/MonthCard/AfterBuy/MissionNum");
        monthCardGetBtn= GameObjectUtil.FindChildGO(go.transform, "Panel/MonthCard/AfterBuy/GetBtn");
        monthCardGetNum = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/MonthCard/AfterBuy/Item0/ItemNum");

        superCardDes= GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/ZhizunCard/MissionSya");
        superCardBuyBtn= GameObjectUtil.FindChildGO(go.transform, "Panel/ZhizunCard/BuyBtn");
        superCardGet= GameObjectUtil.FindChildGO(go.transform, "Panel/ZhizunCard/AfterBuy");
        superCardJindu= GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/ZhizunCard/AfterBuy/MissionNum");
        superCardGetBtn= GameObjectUtil.FindChildGO(go.transform, "Panel/ZhizunCard/AfterBuy/GetBtn");
        superCardGetNum = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Panel/ZhizunCard/AfterBuy/Item0/ItemNum");

        MyEventListener.Get(monthCardBuyBtn).onClick = g =>
        {
            SDK.Pay(WorldRule.month_card_cost);
        };
        MyEventListener.Get(monthCardGetBtn).onClick = g =>
        {
            // GetCardReward gets 0 for the month card and 1 for the other card; this argument is
            // the only difference between the two claim handlers.
            UIOperateRequest.GetCardReward(0);
        };
        MyEventListener.Get(superCardBuyBtn).onClick = g =>
        {
            SDK.Pay(WorldRule.super_card_cost);
        };
        MyEventListener.Get(superCardGetBtn).onClick = g =>
        {
            UIOperateRequest.GetCardReward(1);
        };

        Des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        // Sort 2 matches the card tab, because UIOperatePanel maps tab index i to sort i + 1 and
        // Btn_Card is btns[1].
        OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(2);
        Des.text = cfg.Content; 

        // The description is set before the bought check, so it shows whether or not the card is
        // owned.
        monthCardDes.text = Language.text("UI_Operate_McardSay", WorldRule.month_card_can_get);
        // When the card is bought, the buy button is hidden and AfterBuy shows the claimed count
        // and the amount per claim; otherwise only the buy button is visible.
        if (PureSingleton<UIOperateDataMgr>.instance.cardVo.isBuyedMonthCard)
        {
            monthCardBuyBtn.SetActive(false);
            monthCardGet.SetActive(true);
            monthCardJindu.text = Language.text("UI_Operate_McardJindu", PureSingleton<UIOperateDataMgr>.instance.cardVo.currMonthGetedNum);
            monthCardGetNum.text = WorldRule.month_card_can_get.ToString();
            // Gray marks today's claim as taken and Colour restores the button, so both branches
            // are needed to undo the state left by an earlier call.
            if (PureSingleton<UIOperateDataMgr>.instance.cardVo.isMonthDayGeted)
            {
                ColorUtil.Gray(monthCardGetBtn);
            }
            else
            {
                ColorUtil.Colour(monthCardGetBtn);
            }
        }
        else
        {
            monthCardBuyBtn.SetActive(true);
            monthCardGet.SetActive(false);
        }

        superCardDes.text = Language.text("UI_Operate_ZcardSay", WorldRule.super_card_can_get);
        // Unlike the month card, the MissionNum label here shows an already-got or can-get text
        // rather than a count.
        if (PureSingleton<UIOperateDataMgr>.instance.cardVo.isBuyedExtremeCard)
        {
            superCardBuyBtn.SetActive(false);
            superCardGet.SetActive(true);
            superCardGetNum.text = WorldRule.super_card_can_get.ToString();
            if (PureSingleton<UIOperateDataMgr>.instance.cardVo.isExtremeDayGeted)
            {
                superCardJindu.text=Language.text("UI_Operate_Scard_Aleadyget");
                ColorUtil.Gray(superCardGetBtn);
            }
            else
            {
                superCardJindu.text= Language.text("UI_Operate_Scard_Canget");
                ColorUtil.Colour(superCardGetBtn);
            }
        }
        else
        {
            superCardBuyBtn.SetActive(true);
            superCardGet.SetActive(false);
        }

    }

    public override void HideView()
    {
        go.SetActive(false);
    }

    public void Dispose()
    {
       
    }

   
}
