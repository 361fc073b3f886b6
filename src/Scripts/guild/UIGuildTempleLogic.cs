/*
 * Closes the guild temple view and, while subscribed, routes temple refresh and pray messages to
 * the view's UpdateView and OnPray.
 */
using UnityEngine;

public class UIGuildTempleLogic : UIBaseLogic<UIGuildTempleView>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildTemple);
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_Temple_Refresh, panel.UpdateView);
            MessageCenter.AddMessage(EMessage.Guild_Temple_Pray, panel.OnPray);
        };
        // Removes the same two handlers, so these pairs must match AddObserver.
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_Temple_Refresh, panel.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Guild_Temple_Pray, panel.OnPray);
        };
    }
}
