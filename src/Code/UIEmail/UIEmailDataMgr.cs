/*
 * Holds the client's mail list as a singleton. SetMailData replaces the list wholesale. AddMail
 * and RemoveMail change it and post list messages. Dispose clears it, and the manager registers
 * itself with DisposeDataMgr on construction.
 */
using System.Collections.Generic;

public class UIEmailDataMgr : PureSingleton<UIEmailDataMgr>, IDispose
{
    public List<EmailInfoVo> mailList;

    internal List<EmailInfoVo> unReadMail
    {
        get
        {
            // Null until a list arrives; callers must handle null. Otherwise a new filtered list
            // is returned on each call.
            if (mailList == null) { return null; }
            return mailList.FindAll((a) => { return !a.isRead; });
        }
    }

    public UIEmailDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetMailData(List<EmailInfoVo> data)
    {
        mailList = data;
    }

    public void AddMail(EmailInfoVo item)
    {
        // A push that arrives before the list is loaded is dropped.
        if (mailList == null) return;
        mailList.Add(item);
        MessageCenter.PostMessage(EMessage.EMail_Add_Mail);
    }

    public void RemoveMail(int id)
    {
        // Removes every entry with this id and requires a loaded list.
        mailList.RemoveAll((a) => { return a.id == id; });
        MessageCenter.PostMessage(EMessage.EMail_Refresh_List);
    }

    public EmailInfoVo GetItem(int id)
    {
        return mailList.Find((a) => { return a.id == id; });
    }

    public void Dispose()
    {
        mailList = null;
    }
}
