/*
 * Connects the make-equipment panel. Its make button sends a synthesis request unless one is
 * already in progress. The quit button hides the panel, and Equip_Made_Refresh, posted after a
 * successful synthesis reply, refreshes its data.
 */
using UnityEngine;

public class UIMadeEquipmentLogic : UIBaseLogic<UIMadeEquipmentPanel>
{
    protected override void InitPanel()
    {
        panel.OnMade = delegate(GameObject g)
        {
            // isMaking stops a second request while the panel reports making in progress.
            if (!panel.isMaking)
                UIEquipRequest.MakeEquip(panel.OnMadeEquipCfg.id);
        };
        panel.OnQuit = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.MadeEquipment);
        };

        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
        };
    }
}
