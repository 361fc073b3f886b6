/*
 * One row in the mail list. UpdateItem fills the title, sender, time, unread mark and attachment
 * mark from a mail record. A click first stores this row on the parent UIEmailPanel as OnPostItem.
 * A read mail then opens the mail view at once. An unread one sends a read request, and
 * UIEmailLogic later uses OnPostItem to mark it read and open it. RefreshData redraws from the
 * stored record after such changes.
 */
using UIFramework;
using UnityEngine;

public class UIEmailItem : GridPartItem, IDispose
{

    internal EmailInfoVo data;
    private GameObject JJCmailIcon;
    private GameObject OperateIcon;
    private UILabel MailTitle;
    private UILabel Sender;
    private UILabel SendingTime;
    private GameObject UnreadSet;
    private GameObject Annex;

    public UIEmailItem() { }

    public UIEmailItem(GameObject go, UIEmailPanel parent)
    {
        OnBindItemElements(go, parent);
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        JJCmailIcon = GameObjectUtil.FindChild(go, "JJCmailIcon");
        OperateIcon = GameObjectUtil.FindChild(go, "OperateIcon");
        MailTitle = go.transform.Find("MailTitle").GetComponent<UILabel>();
        Sender = go.transform.Find("Sender/Label").GetComponent<UILabel>();
        SendingTime = go.transform.Find("SendingTime/Label").GetComponent<UILabel>();
        UnreadSet = GameObjectUtil.FindChild(go, "UnreadSet");
        Annex = GameObjectUtil.FindChild(go, "Annex");

        MyEventListener.Get(go).onClick = (g) => {
            // parentPanel must be a UIEmailPanel for OnPostItem to be set.
            UIEmailPanel panel = parentPanel as UIEmailPanel;
            panel.OnPostItem = this;
            if (data.isRead) {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.OpenMail, new PanelData(data));
            }
            else {
                UIEmailRequest.ReadMail(data.id);
            }
        };
    }

    public void UpdateItem(EmailInfoVo item)
    {
        this.data = item;
        // Only a name exactly equal to "JJC" selects JJCmailIcon over OperateIcon; a null name
        // counts as not matching.
        bool isJJC = item.name == null ? false : item.name.CompareTo("JJC") == 0;
        JJCmailIcon.SetActive(isJJC);
        OperateIcon.SetActive(!isJJC);
        // When isNeedTurn is set, name is a language key, not display text.
        if (item.isNeedTurn) {
            MailTitle.text = Language.text(item.name);
        }
        else {
            MailTitle.text = item.name;
        }
        Sender.text = Language.text("ui_mail_sendman1");
        SendingTime.text = UIEMailUtil.GetSendingTime(item.sendTime, item.endTime);
        UnreadSet.SetActive(!item.isRead);
        // Shown while the mail has items and isGetItem is still false.
        Annex.SetActive(item.items.Count > 0 && !item.isGetItem);
    }

    public override void UpdateItem(object itemData)
    {
        // itemData must be an EmailInfoVo; any other value becomes null here.
        EmailInfoVo item = itemData as EmailInfoVo;
        UpdateItem(item);
    }

    public void RefreshData()
    {
        UpdateItem(data);
    }

    public void Dispose()
    {
    }
}
