/*
 * Lets a player give one piece toward another member's request. It refuses when the bag holds none
 * of the requested item.
 */
using UnityEngine;

public class UIGuildGivePieceLogic : UIBaseLogic<UIGuildGivePiecePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildPieceGive);
        };
        panel.OnGive = delegate(GameObject g)
        {
            if (UIBagDataMgr.instance.GetItemNum(panel.curData.requestItem) <= 0)
            {
                UIDialog.Show("ui_guild_pieceNotEnough");
                return;
            }
            // Always gives a count of 1. The bag check above only ensures at least one is held.
            UIGuildRequest.GiveItem(panel.curData.requestPlayerId, 1);
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildPieceGive);
        };
    }
}
