/*
 * Hides the my piece panel when its close button is pressed and adds no other behaviour.
 */
using UnityEngine;

public class UIGuildMyPieceLogic : UIBaseLogic<UIGuildMyPiecePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildMyPiece);
        };
    }
}
