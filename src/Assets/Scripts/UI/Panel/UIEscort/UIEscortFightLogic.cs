/*---------------------------------------------------------
*===========================================================
 功能描述：护送英雄界面-战斗
*===========================================================
-----------------------------------------------------------*/
using Logic;
using UnityEngine;
using UIFramework;

public class UIEscortFightLogic : UIBaseLogic<UIEscortFightPanel>
{
    protected override void InitPanel()
    {
        // Skipping does not go through a message; it calls the panel's OnFinished directly, the
        // same step that ends a fight.
        panel.OnSkip = (go) =>
        {
            panel.OnFinished();
        };

        // Quitting posts Hide_View for EscortFight.
        panel.OnQuit = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.EscortFight);
        };
    }
}
