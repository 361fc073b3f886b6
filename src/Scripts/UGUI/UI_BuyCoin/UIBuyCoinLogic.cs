/// <summary>
/// Wires the buy-gold panel: buying once, buying several at a time, closing, jumping to VIP, and
/// registering message observers. Both buy paths stop once the daily purchase count reaches the VIP
/// limit, check the diamond balance and then send UIShopRequest.BuyCoin. The BuyGold message
/// carries the purchase records; OnBuyGold refreshes the counts, plays the effect, adds each record
/// to the history and shows text for crits.
/// </summary>
public class UIBuyCoinLogic : UIBaseLogic<UIBuyCoinPanel>
{
    protected override void InitPanel()
    {
        panel.OnBuyMany = g =>
        {
            // Reaching the VIP daily limit makes the button do nothing.
            if (PlayerData.playerVo.CurVipCfg.buy_gold_everyday == PlayerData.playerVo.buyGoldCount)
            {
                return;
            }
            // The price comes from the config for the next purchase (count + 1), and a batch is
            // charged at that single rate.
            BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyGoldCount + 1);
            int num = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.BuyGoldToNextCount(PlayerData.playerVo.buyGoldCount);
            // The batch is capped to the purchases left today: for example, a limit of 20, 15
            // already bought and a next-tier count of 10 gives num = 5.
            if (PlayerData.playerVo.CurVipCfg.buy_gold_everyday - PlayerData.playerVo.buyGoldCount < num)
            {
                num = PlayerData.playerVo.CurVipCfg.buy_gold_everyday - PlayerData.playerVo.buyGoldCount;
            }
            // The confirmation dialog appears only when the diamonds cover num × price, and the
            // request is sent only from its confirm action.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, num * cfg.buyGold))
                UIDialog.ShowTwoBtn(Language.text("ui_shop_buyManyTips", num * cfg.buyGold, num), () => UIShopRequest.BuyCoin(num));
        };
        panel.OnBuyOne = g =>
        {
            if (PlayerData.playerVo.CurVipCfg.buy_gold_everyday == PlayerData.playerVo.buyGoldCount)
            {
                return;
            }
            BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyGoldCount + 1);
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.buyGold))
                UIShopRequest.BuyCoin(1);
        };

        // Closing and the VIP jump both hide this panel through a message; the VIP jump then opens
        // the VIP view.
        panel.OnClose = g => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.BuyCoin); };
        panel.OnVip = g => 
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.BuyCoin);
            MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.VIP);
        };
        panel.AddObserver = delegate
        {
            // Observers are added and removed in pairs with the same handler instances, so
            // RemoveObserver undoes exactly what AddObserver registered.
            MessageCenter.AddMessage<System.Collections.Generic.List<UIShopNetVo.BuyGoldRecordVo>>(EMessage.BuyGold, OnBuyGold);
			MessageCenter.AddMessage(EMessage.BuyGold_Refresh, panel.RefreshAllNum);
        };
        panel.RemoveObserver = delegate {
            MessageCenter.RemoveMessage<System.Collections.Generic.List<UIShopNetVo.BuyGoldRecordVo>>(EMessage.BuyGold, OnBuyGold);
			MessageCenter.RemoveMessage(EMessage.BuyGold_Refresh, panel.RefreshAllNum);
        };
    }

    void OnBuyGold(System.Collections.Generic.List<UIShopNetVo.BuyGoldRecordVo> voList)
    {
        panel.RefreshAllNum();
        panel.CreateEff();
        for (int i = 0,length = voList.Count; i < length; i++)
        {
            UIShopNetVo.BuyGoldRecordVo vo = voList[i];
            panel.CreateBuy(vo);
            // A crit of 1 counts as a normal purchase, so text is shown only for multipliers above
            // 1.
            if (vo.crits > 1)
            {
                UIDialog.JustShowText(UIBuyCoinUtil.GetCrits(vo.crits));
            }
        }
    }
}
