/*
 * Connects the equipment base panel's buttons and message subscriptions to logic. The "why" toggle
 * shows or hides the explanation object. Decompose and forging open their views with the selected
 * equipment as panel data. The observer pair subscribes two refresh handlers and unsubscribes the
 * same two.
 */
using UnityEngine;

public class UIEquipBaseLogic : UIBaseLogic<UIEquipBasePanel>
{
    protected override void InitPanel()
    {
        panel.WhyBtnClick = delegate(GameObject g, bool b)
        {
            panel.explain.SetActive(b);
        };
        // Does nothing while no equipment is selected, because the decompose view needs Onselect
        // as its data.
        panel.OnDecompose = delegate(GameObject g)
        {
            if (panel.Onselect != null)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Decompose,
                                          new UIFramework.PanelData(panel.Onselect));
            }
        };
        // Does nothing without a selection, for the same reason as decompose; it opens the
        // EquipUpgrade view.
        panel.OnForging = delegate(GameObject g)
        {
            if (panel.Onselect != null)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EquipUpgrade,
                                          new UIFramework.PanelData(panel.Onselect));
            }
        };
        panel.AddObserver = delegate()
        {
            // The string payload is the decomposed equipment's uid, which UIEquipReception posts
            // after a successful decompose.
            MessageCenter.AddMessage<string>(EMessage.Equip_Decompose_Refresh, panel.OnDeCompound);
            MessageCenter.AddMessage(EMessage.Equip_Streng_Refresh, panel.RefreshData);
        };
        panel.RemoveObserver = delegate()
        {
            // Removal must pass the same handler references that were added, or the old
            // subscriptions stay active after the panel stops observing.
            MessageCenter.RemoveMessage<string>(EMessage.Equip_Decompose_Refresh, panel.OnDeCompound);
            MessageCenter.RemoveMessage(EMessage.Equip_Streng_Refresh, panel.RefreshData);
        };
    }
}
