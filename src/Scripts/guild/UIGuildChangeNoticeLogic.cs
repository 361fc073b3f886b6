/*
 * Closes the guild notice editor. When the notice text passes the length check, it sends the text
 * to the server and then hides the editor.
 */
using UnityEngine;

public class UIGuildChangeNoticeLogic : UIBaseLogic<UIGuildChangeNoticePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildNotice);
        };

        panel.OnChange = delegate(GameObject g)
        {
            // Text outside the 6 to 150 bounds leaves the editor open and sends nothing.
            if (VerifyInputUtil.VerifyInputLength(panel.NoticeInput.value, 6,
                150, true))
            {
                UIGuildRequest.SetNotice(panel.NoticeInput.value);
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildNotice);
            }
        };
    }
}
