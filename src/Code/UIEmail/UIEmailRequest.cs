/// <summary>
/// 邮件面板相关的网络请求
/// </summary>
public class UIEmailRequest
{
    /// <summary>
    /// 获取邮箱列表
    /// </summary>
    public static void GetEmailList()
    {
        // No body is sent; UIEmailReception stores the reply as the new mail list.
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.GET_EMAIL_LIST);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="mailID">邮件ID（EmailInfoVo.ID）</param>
    public static void DelectMail(int mailID)
    {
        UIEmailNetVo.EmailDeleteCVo vo = new UIEmailNetVo.EmailDeleteCVo();
        vo.emailId = mailID;
        // A successful reply only shows a dialog; the stored list changes only when a remove push
        // arrives.
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.EMAIL_DELETE, vo, false);
    }


    /// <summary>
    /// 获取指定邮件的道具
    /// </summary>
    public static void GetMailItem(int mailID)
    {
        UIEmailNetVo.EmailGetItemCVo vo = new UIEmailNetVo.EmailGetItemCVo();
        vo.emailId = mailID;
        // Success posts EMail_GetItem_Success, which UIEmailLogic and UIOpenMailLogic both use to
        // set isGetItem.
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.EMAIL_GET_ITEM, vo, false);
    }

    /// <summary>
    /// 阅读邮件
    /// </summary>
    public static void ReadMail(int mailID)
    {
        UIEmailNetVo.EmailReadCVo vo = new UIEmailNetVo.EmailReadCVo();
        vo.emailId = mailID;
        // The reception also treats an already-read result as success and posts
        // EMail_Read_Success.
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.EMAIL_READ, vo, false);
    }
}
