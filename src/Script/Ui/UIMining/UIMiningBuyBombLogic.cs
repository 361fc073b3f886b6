/*
 * Runs the purchase popup that the mining screen shares for three items, with the branch picked by
 * the panel's buyID: mining bombs, clear cards or workshop speed-ups. Each button handler checks
 * that the player has enough diamonds for the chosen amount and sends the matching server request.
 * It then hides this panel and reports the purchase to the TDGAUtil analytics helper. The popup
 * does not wait for the server reply; results come back through each module's reception handler.
 */
using UnityEngine;

public class UIMiningBuyBombLogic : UIBaseLogic<UIMiningBuyBombPanel>
{
    protected override void InitPanel ()
    {
        // Closing only posts a hide message; the panel's life cycle is left to the UI framework.
        panel.OnClose = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );
        };
        panel.OnBuyOne = delegate ( GameObject g )
        {

            // buyID decides which item this popup sells; an ID matching none of the three branches
            // makes the buttons do nothing.
            if ( panel.buyID == UIBagConst.BombID )
            {
                // The request is sent, and the popup closed, only when the player holds at least
                // one unit's price in diamonds; otherwise the handler stops here.
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.mining_buyBomb_cost_diamond ) )
                {
                    UIMiningRequest.BuyMiningBomb ( 1 );
                    MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );

                    // The Chinese label is passed through unchanged as the analytics item name, so
                    // changing it changes how purchases are grouped in reports.
                    TDGAUtil.OnPurchase ( "购买炸弹" , 1 , WorldRule.mining_buyBomb_cost_diamond );
                }
            }
             
            else if ( panel.buyID == UIBagConst.ClearCard )
            {
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.buyClearCard_cost_diamond ) )
                {
                    UICopyRequest.BuyClearCard ( 1 );
                    MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );

                    TDGAUtil.OnPurchase ( "购买扫荡券" , 1, WorldRule.buyClearCard_cost_diamond );

                }
            }
            else if ( panel.buyID == WorldRule.workshop_speed_up )
            {
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.workshop_speed_cost ) )
                {
                    UIWorkShopRequest.BuyAccelerate ( 1 );               
                }
                MessageCenter.PostMessage(EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );
                TDGAUtil.OnPurchase ( "购买加速券" , 1, WorldRule.workshop_speed_cost );
            }
        };
        // Buy-ten repeats the buy-one branches with a quantity of 10. The affordability check
        // multiplies the unit price, so a unit cost of 20 diamonds needs 200.
        panel.OnBuyTen = delegate ( GameObject g )
        {
            if ( panel.buyID == UIBagConst.BombID )
            {
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.mining_buyBomb_cost_diamond * 10 ) )
                {
                    UIMiningRequest.BuyMiningBomb ( 10 );
                    MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );

                    TDGAUtil.OnPurchase ( "购买炸弹" , 10, WorldRule.mining_buyBomb_cost_diamond );
                }
            } 
            else if ( panel.buyID == UIBagConst.ClearCard )
            {
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.buyClearCard_cost_diamond * 10 ) )
                {
                    UICopyRequest.BuyClearCard ( 10 );
                    MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );

                    TDGAUtil.OnPurchase ( "购买扫荡券" , 10, WorldRule.buyClearCard_cost_diamond );
                }
            }
            else if ( panel.buyID == WorldRule.workshop_speed_up )
            {
                if ( UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.workshop_speed_cost * 10 ) )
                {
                    UIWorkShopRequest.BuyAccelerate ( 10 );
                }
                MessageCenter.PostMessage(EMessage.Hide_View , UIFramework.EPanelID.Mining_BuyBomb );
                TDGAUtil.OnPurchase ( "购买加速券" , 10, WorldRule.workshop_speed_cost );
            }
        };
    }
}
