/*
 * Hides the guild event panel when its close button is pressed and adds no other behaviour.
 */
using UnityEngine;

public class UIGuildEventLogic : UIBaseLogic<UIGuildEventPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildEvent);
            
        };
    }
}
