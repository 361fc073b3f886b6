/*
 * Routes the hero give panel's own-request button and keeps its timers and request list current
 * through messages. With no request of the player's own, the button opens the my piece view; with
 * one, it opens the piece want view.
 */
using UnityEngine;

public class UIGuildHeroGiveLogic : UIBaseLogic<UIGuildHeroGivePanel>
{
    protected override void InitPanel()
    {
        panel.OnMine = delegate(GameObject g)
        {
            if (UIGuildDataMgr.instance.myRequest == null)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildMyPiece);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildPieceWant);
            }
        };

        // Each of the three messages drives one panel method. RemoveObserver must list the same
        // message and method pairs.
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_MyRequest_Refresh, panel.SetTime);
            MessageCenter.AddMessage(EMessage.Guild_Request_Refresh, panel.RefreshScroll);
            MessageCenter.AddMessage(EMessage.GuildGive_Refresh, panel.SetJunTime);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_MyRequest_Refresh, panel.SetTime);
            MessageCenter.RemoveMessage(EMessage.Guild_Request_Refresh, panel.RefreshScroll);
            MessageCenter.RemoveMessage(EMessage.GuildGive_Refresh, panel.SetJunTime);
        };
    }
}
