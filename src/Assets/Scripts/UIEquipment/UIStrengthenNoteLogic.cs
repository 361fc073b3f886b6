/*
 * Connects the low-chance confirmation panel. Cancel only hides it. Yes runs the stored callback,
 * updates whether future prompts appear, and hides the panel.
 */
using UnityEngine;

public class UIStrengthenNoteLogic : UIBaseLogic<UIStrengthenNotePanel>
{
    protected override void InitPanel()
    {
        panel.OnCancel = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.StrengthenNote);
        };
        panel.OnYes = delegate(GameObject g)
        {
            // Runs the Strengthen delegate that the upgrade logic passed in as panel data.
            panel.OnYesCallBack(g);
            // A checked toggle sets WantTips to false, so the upgrade panel skips this prompt from
            // then on.
            UIEquipUpgradePanel.WantTips = !panel.Toggle.value;
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.StrengthenNote);
        };
    }
}
