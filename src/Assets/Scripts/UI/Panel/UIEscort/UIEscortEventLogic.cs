/*---------------------------------------------------------
*===========================================================
 功能描述：护送英雄界面-事件
*===========================================================
-----------------------------------------------------------*/
using Logic;
using UnityEngine;
using UIFramework;

public class UIEscortEventLogic : UIBaseLogic<UIEscortEventPanel>
{
    protected override void InitPanel()
    {
        // The close action only posts Hide_View for EscortEvent; nothing else runs on close.
        panel.OnClose = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.EscortEvent);
        };
    }
}
