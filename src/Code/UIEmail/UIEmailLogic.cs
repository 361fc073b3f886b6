/*
 * Links the mail list panel to messages while its observers are registered. Add and refresh
 * messages re-sort and redraw the list. Read and claim successes update the row stored in
 * OnPostItem, and a read success also opens the mail view and posts a red point check.
 */
using UIFramework;
using UnityEngine;

public class UIEmailLogic : UIBaseLogic<UIEmailPanel>
{

    protected override void InitPanel()
    {
        panel.AddObserver = delegate {
            MessageCenter.AddMessage(EMessage.EMail_Add_Mail, new Handler(panel.RefreshData));
            MessageCenter.AddMessage(EMessage.EMail_Refresh_List, new Handler(panel.RefreshData));
            MessageCenter.AddMessage(EMessage.EMail_Read_Success, new Handler(OnReadDone));
            MessageCenter.AddMessage(EMessage.EMail_GetItem_Success, new Handler(OnGetItemDone));
        };
        panel.RemoveObserver = delegate {
            // Fresh Handler instances compare equal to the registered ones because each wraps the
            // same method on the same object.
            MessageCenter.RemoveMessage(EMessage.EMail_Add_Mail, new Handler(panel.RefreshData));
            MessageCenter.RemoveMessage(EMessage.EMail_Refresh_List, new Handler(panel.RefreshData));
            MessageCenter.RemoveMessage(EMessage.EMail_Read_Success, new Handler(OnReadDone));
            MessageCenter.RemoveMessage(EMessage.EMail_GetItem_Success, new Handler(OnGetItemDone));
        };
    }

    private void OnGetItemDone()
    {
        // OnPostItem must have been set by a row click; the reply is applied to that row.
        panel.OnPostItem.data.isGetItem = true;
        panel.OnPostItem.RefreshData();
    }

    private void OnReadDone()
    {
        panel.OnPostItem.data.isRead = true;
        panel.OnPostItem.RefreshData();
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.OpenMail, new UIFramework.PanelData(panel.OnPostItem.data));
        MessageCenter.PostMessage(EMessage.RedPoint_EMail_Check);
    }
}
