/*
 * Controls the mining project popup, which shows sweeps together with power and bomb stock. Its
 * buttons close the popup, buy power or open the bomb purchase popup. It listens for sweep, power
 * and bag messages so it can refresh while open. When a sweep reward comes back, it removes the
 * sweep the panel marked as being sent.
 */
using UnityEngine;

public class UIMiningProjectLogic : UIBaseLogic<UIMiningProjectPanel>
{
    protected override void InitPanel ()
    {
        panel.OnClose = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_Project );
        };

        panel.OnPowerAdd = delegate ( GameObject g )
        {
            UIMiningUtil.BuyPower ();
        };

        panel.OnBombAdd = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Open_View , UIFramework.EPanelID.Mining_BuyBomb );
        };

        panel.AddObserver = delegate ()
        {
            MessageCenter.AddMessage ( EMessage.Mining_Sweep , panel.RefreshData );
            MessageCenter.AddMessage ( EMessage.Mining_GetSweepReward , OnGetSweepReward );
            MessageCenter.AddMessage ( EMessage.Power_Refresh , panel.RefreshPower );
            MessageCenter.AddMessage ( EMessage.Bag_List_Refresh , panel.RefreshBomb );
        };

        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage ( EMessage.Mining_Sweep , panel.RefreshData );
            MessageCenter.RemoveMessage ( EMessage.Mining_GetSweepReward , OnGetSweepReward );
            MessageCenter.RemoveMessage ( EMessage.Power_Refresh , panel.RefreshPower );
            MessageCenter.RemoveMessage ( EMessage.Bag_List_Refresh , panel.RefreshBomb );
        };
    }

    private void OnGetSweepReward ()
    {
        // The reward reply does not say which sweep it belongs to, so the panel's SendingItem must
        // be set before the request; without it the reply is only logged.
        if ( panel.SendingItem == null )
        {
            OutLog.Log ( "OnGetSweepReward  SendingItem is null." );
            return;
        }

        // The local sweep entry is removed first, so the refresh no longer shows it.
        PureSingleton<UIMiningDataMgr>.instance.RemoveSweeps ( panel.SendingItem.data );
        panel.RefreshData ();
    }
}
