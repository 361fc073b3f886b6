/*
 * Wires the reward preview panel. Its buy button sends a treasure purchase request, its close
 * button hides the panel through the message center, and it hooks the panel's cost check to the
 * treasure-bought message while shown.
 */
using UnityEngine;
using UIFramework;

public class UIRewardPreviewLogic : UIBaseLogic<UIRewardPreviewPanel>
{
    protected override void InitPanel()
    {
        this.panel.OnBuy = (g) =>
        {
            // && binds tighter than ||, so the purchase is sent when the treasure ID is 1 and the
            // free-open time has passed, or when the player has enough diamonds for costDiamonds.
            if (panel.data.id == 1 && TimerUtils.timeDifferenceInt(PlayerData.playerVo.nextFreeOpenTime) <= 0 || UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.data.costDiamonds))
            {
                UIShopRequest.BuyTreasure(panel.data.id);
            }
        };

        this.panel.OnClose = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.RewardPreview);
        };

        this.panel.AddObserver = () => 
        {
            // Re-runs the cost check whenever a treasure purchase message is posted.
            // RemoveObserver below undoes it with the same delegate.
            MessageCenter.AddMessage(EMessage.Shop_BuyTreasure, panel.CheckCostType);
        };

        this.panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Shop_BuyTreasure, panel.CheckCostType);
        };
    }

}
