/*
 * Runs the bomb confirmation popup for a cell being dug. Cancel sends a cancel-dig request, and
 * Use resends the dig for the panel's cell with the bomb flag set. Each choice hides the popup
 * straight away without waiting for the reply.
 */
using UnityEngine;

public class UIMiningUseBombLogic : UIBaseLogic<UIMiningUseBombPanel>
{
    protected override void InitPanel ()
    {
        panel.OnCancel = delegate ( GameObject g )
        {
            UIMiningRequest.CancelMining ();
            UIWaiting.Show ();
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_UseBomb );
        };

        panel.OnClose = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_UseBomb );
        };

        panel.OnUse = delegate ( GameObject g )
        {
            // The same Mining request as a normal dig, with isUseBoom true, for the cell stored in
            // panel.data.
            UIMiningRequest.Mining ( panel.data.index , true );
            UIWaiting.Show ();
            MessageCenter.PostMessage ( EMessage.Hide_View , UIFramework.EPanelID.Mining_UseBomb );
        };
    }
}
