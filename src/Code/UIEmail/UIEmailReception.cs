/// <summary>
/// Handles mail replies and pushes from the server. It first hides the waiting indicator for
/// commands below the login range when not in the initial data fetch, then parses the JSON for the
/// command. A read reply passes on success or already-read and posts EMail_Read_Success. Claim and
/// delete replies show a dialog on success, and a claim also posts EMail_GetItem_Success. Any other
/// result is shown as a tip and stops there. The list reply replaces the data manager's list and,
/// during the initial fetch, reports back to GameInitRequest. Add and remove pushes go to
/// UIEmailDataMgr.
/// </summary>
public class UIEmailReception : NetBaseReception<UIEmailReception>, INetReception
{

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart) {
            UIWaiting.Hide();
        }
        switch ((EmailCmd)mCmd) {
            case EmailCmd.EMAIL_READ:
                var vo1 = Util.ToObject<UIEmailNetVo.EmailReadSVo>(json);
                if (vo1.result != EResultCode.scucess && vo1.result != EResultCode.error_email_is_read) {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }
                MessageCenter.PostMessage(EMessage.EMail_Read_Success);
                break;
            case EmailCmd.EMAIL_GET_ITEM:
                var vo2 = Util.ToObject<UIEmailNetVo.EmailGetItemSVo>(json);
                if (vo2.result != EResultCode.scucess) {
                    NetResultCode.TipResult(vo2.result);
                    return;
                }
                UIDialog.Show("ui_mail_GetSuccess");
                MessageCenter.PostMessage(EMessage.EMail_GetItem_Success);
                break;
            case EmailCmd.EMAIL_DELETE:
                var vo3 = Util.ToObject<UIEmailNetVo.EmailDeleteSVo>(json);
                if (vo3.result != EResultCode.scucess) {
                    NetResultCode.TipResult(vo3.result);
                    return;
                }
                UIDialog.Show("ui_mail_DeleteSuccess");
                break;
            case EmailCmd.GET_EMAIL_LIST:
                var vo = Util.ToObject<UIEmailNetVo.EmailListSVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.SetMailData(vo.emailList);
                if (GameInitRequest.isGettingData) { GameInitRequest.ReceptionData(); }
                break;
            case EmailCmd.PUSH_ADD_EMAIL:
                var push1 = Util.ToObject<EmailInfoVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.AddMail(push1);
                break;
            case EmailCmd.PUSH_REMOVE_EMAIL:
                var push2 = Util.ToObject<UIEmailNetVo.PushDeleteSVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.RemoveMail(push2.emailId);
                break;
        }
    }
}
