/*
 * Closes the guild manager panel on request and redraws it on Guild_Apply_Refresh while
 * subscribed. RemoveObserver undoes exactly that one subscription.
 */
using UnityEngine;

public class UIGuildManagerLogic : UIBaseLogic<UIGuildManagerPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildManager);
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_Apply_Refresh, panel.RefreshData);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_Apply_Refresh, panel.RefreshData);
        };
    }
}
