/*
 * Runs the confirmation popup for resetting the mining grid. On submit it checks whether the
 * player can pay with the reset item or with diamonds, sends the reset and records diamond
 * spending for analytics.
 */
using UnityEngine;

public class UIMiningUseItemLogic : UIBaseLogic<UIMiningUseItemPanel>
{
    protected override void InitPanel ()
    {
        // Cancel and close share one delegate; both just hide the popup.
        panel.OnCancel = panel.OnClose = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_UseItem );
        };

        panel.OnSubmit = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_UseItem );

            // The reset goes ahead if the player holds any reset item or enough diamonds. The
            // popup is already hidden either way.
            if ( PureSingleton<UIBagDataMgr>.instance.GetItemNum ( WorldRule.mining_reset_cost_item ) == 0 && ! UIBagUtil.CheckMoneyEnough ( MoneyType.Diamonds , WorldRule.mining_reset_cost_diamond ) )
            {
                return;
            }
            UIMiningRequest.ResetMining ();

            // Item stock is read before the server applies the reset. When none is held the reset
            // is paid in diamonds, so only that case is logged as a purchase.
            if ( PureSingleton<UIBagDataMgr>.instance.GetItemNum ( WorldRule.mining_reset_cost_item ) == 0 )
            {
                TDGAUtil.OnPurchase ( "重置矿区" , 1 , WorldRule.mining_reset_cost_diamond);
            }
        };

    }

}
