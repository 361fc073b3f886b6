/*
 * Connects the choose-car panel's buy action and its message hooks. A buy first checks the VIP
 * team limit, then checks that there are enough diamonds for the next purchase's price. Only then
 * does it show a two-button dialog that calls BuyConvoyNum. The observer hooks add and remove
 * RefreshEscortNum for Escort_BuyEscortCount.
 */
using Logic;

public class UIEscortChooseCarLogic : UIBaseLogic<UIEscortChooseCarPanel>
{
    protected override void InitPanel()
    {
        panel.OnBuyEscort = (go)=> 
        {
            // The price row is one past the count already bought; for example, 2 past buys read
            // config 3.
            var config = BuyCountCfgHelper.instance.GetCfg(UIEscortDataMgr.instance.escortInfo.buyConvoyNum + 1);
            // Once the owned convoy count reaches the VIP convoy_team_num, a tip is shown and no
            // price check or dialog follows.
            if (UIEscortDataMgr.instance.escortInfo.myConvoyList.Count >= PlayerData.playerVo.CurVipCfg.convoy_team_num)
            {
                NetResultCode.TipResult(EResultCode.error_convoy_team_is_max);
                return;
            }
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, config.buyConvoy))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_escort_buyEscort",config.buyConvoy), UIEscortRequest.BuyConvoyNum);
            }
        };

        panel.AddObserver = () => 
        {
            MessageCenter.AddMessage(EMessage.Escort_BuyEscortCount, panel.RefreshEscortNum);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Escort_BuyEscortCount, panel.RefreshEscortNum);
        };
    }
}
