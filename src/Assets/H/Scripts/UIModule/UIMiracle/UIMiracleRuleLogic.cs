/*
 * Closes the miracle rule view when its close button is clicked.
 */
using UIFramework;
using UnityEngine;

public class UIMiracleRuleLogic : UIBaseLogic<UIMiracleRulePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.MiracleRule);
        };
    }
}
