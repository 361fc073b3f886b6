using System.Collections.Generic;

/// <summary>
/// 邮件数据信息
/// </summary>
public class EmailInfoVo
{
    public int id;

    public string name;

    public string content;

    /// <summary>
    /// Default is a language key, not display text.
    /// </summary>
    public string from = "ui_mail_sendman1";

    public long sendTime;

    public long endTime;

    public bool isRead;

    /// <summary>
    /// Set on the client after a successful get-item reply.
    /// </summary>
    public bool isGetItem;

    /// <summary>
    /// When true, name and content are language keys and paramList supplies the content's format
    /// arguments.
    /// </summary>
    public bool isNeedTurn;

    public List<MailItemVo> items = new List<MailItemVo>();

    public List<MailCardVo> cards = new List<MailCardVo>();

    public List<string> paramList = new List<string>();
}

/// <summary>
/// 邮递道具信息
/// </summary>
public class MailItemVo
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public int itemId;

    /// <summary>
    /// 道具数量
    /// </summary>
    public int num;
}

/// <summary>
/// 附加卡片信息
/// </summary>
public class MailCardVo
{
    /// <summary>
    /// 卡片ID
    /// </summary>
    public int cardId;

    /// <summary>
    /// 卡片星级
    /// </summary>
    public int star;
}
