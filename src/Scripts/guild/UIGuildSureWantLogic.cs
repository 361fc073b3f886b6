/*
 * Confirms either a new piece request or the receipt of given pieces, chosen by panel.isInChoice.
 * Choosing adds a request for the item and also hides the my piece panel. Otherwise, receiving is
 * sent only while receiveNum is below currNum: 2 of 5 sends, while 5 of 5 does nothing.
 */
using UnityEngine;



public class UIGuildSureWantLogic : UIBaseLogic<UIGuildSureWantPanel>
{
    protected override void InitPanel()
    {
        panel.OnChange = delegate(GameObject g)
        {
            // The view hides first in both branches, even when no request follows.
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildPieceWant);
            if (panel.isInChoice)
            {
                UIGuildRequest.AddRequest(panel.messageInfo.itemData.id);
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildMyPiece);
            }
            else
            {
                //判断条件
                bool isOverMyNum = (UIGuildDataMgr.instance.myRequest.receiveNum >=
                    UIGuildDataMgr.instance.myRequest.currNum);
                if (!isOverMyNum)
                {
                    UIGuildRequest.ReciveGive();
                }
            }
        };

        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildPieceWant);
        };
    }
}
