/*
 * Drives the single-mail view. The action button claims attachments while any exist and are
 * unclaimed; otherwise it deletes the mail and closes the view. Either way it shows the waiting
 * indicator. A claim success marks the mail claimed and redraws the view.
 */
using UIFramework;
using UnityEngine;

public class UIOpenMailLogic : UIBaseLogic<UIOpenMailPanel>
{
    protected override void InitPanel()
    {
        panel.OnGet = (g) => {
            // Same test as the button label in UIOpenMailPanel.RefreshData, so the label matches
            // the action.
            if ((panel.data.items.Count > 0 || panel.data.cards.Count > 0) && !panel.data.isGetItem) {
                UIEmailRequest.GetMailItem(panel.data.id);
            }
            else {
                UIEmailRequest.DelectMail(panel.data.id);
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.OpenMail);
            }
            // UIEmailReception hides the indicator when the reply arrives.
            UIWaiting.Show();
        };
        // 关闭面板
        panel.OnClose = (g) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.OpenMail); };
        panel.AddObserver = delegate {
            MessageCenter.AddMessage(EMessage.EMail_GetItem_Success, new Handler(OnGetItemSuccess));
        };
        panel.RemoveObserver = delegate {
            MessageCenter.RemoveMessage(EMessage.EMail_GetItem_Success, new Handler(OnGetItemSuccess));
        };
    }

    private void OnGetItemSuccess()
    {
        panel.data.isGetItem = true;
        panel.RefreshData();
    }
}
