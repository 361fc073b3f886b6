using System.Collections.Generic;

/// <summary>
/// CVo types are client requests and SVo types are server replies.
/// </summary>
public class UIEmailNetVo
{
    /// <summary>
    /// 删除邮件
    /// </summary>
    public class EmailDeleteCVo
    {
        public int emailId;

    }

    /// <summary>
    /// 获取邮件的道具
    /// </summary>
    public class EmailGetItemCVo
    {
        public int emailId;

    }

    /// <summary>
    /// 获取邮件列表
    /// </summary>
    public class EmailListCVo
    {

    }

    /// <summary>
    /// 阅读邮件
    /// </summary>
    public class EmailReadCVo
    {
        public int emailId;

    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    public class EmailDeleteSVo
    {
        public EResultCode result;
    }

    /// <summary>
    /// 获取邮件的道具
    /// </summary>
    public class EmailGetItemSVo
    {
        public EResultCode result;
    }

    /// <summary>
    /// 获取邮件列表
    /// </summary>
    public class EmailListSVo
    {
        /// <summary>
        /// Passed straight to UIEmailDataMgr.SetMailData, so a null list leaves the manager with no
        /// mail.
        /// </summary>
        public List<EmailInfoVo> emailList;
    }

    /// <summary>
    /// 阅读邮件
    /// </summary>
    public class EmailReadSVo
    {
        public EResultCode result;
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    public class EmailSendSVo
    {
        public EmailInfoVo email;

    }

    /// <summary>
    /// 删除邮件推送
    /// </summary>
    public class PushDeleteSVo
    {
        /// <summary>
        /// Removed from the local list by UIEmailDataMgr.RemoveMail.
        /// </summary>
        public int emailId;
    }
}
