/*
 * Chat message data, plus the shapes of the send request and the chat-list response. The text a
 * message shows comes from LanguageContent, which takes an expression's chat label first, then the
 * localized notice filled in from paramList, then the raw content. An id of 0 means no expression
 * or no notice.
 */
using System.Collections.Generic;

/// <summary>
/// 一条聊天（玩家发言、表情或系统公告）
/// </summary>
public class UIChatSVo
{
    public ChannelType channel;
    public string name;
    public string targetPlayerName;
    public string content;
    public int expressionId;
    public int noticeId;
    public List<string> paramList = new List<string>();
    public bool isRead;

    public NoticeCfg notice
    {
        get { return noticeId == 0 ? null : BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(noticeId); }
    }

    public ExpressionCfg expression
    {
        get { return expressionId == 0 ? null : BaseCfgHelper<ExpressionCfgHelper, ExpressionCfg>.instance.GetCfg(expressionId); }
    }

    public string LanguageContent
    {
        get
        {
            // The expression wins even when noticeId is also set, e.g. both ids non-zero shows the
            // expression label.
            if (expression != null)
                return expression.ChatLabel;
            if (notice != null)
                return Language.text(notice.content, TextUtil.ParamToLocal(paramList).ToArray());
            return content;
        }
    }
}

public class UIChatNetVo
{
    public class SendChatCVo
    {
        public ChannelType channel;
        public string content;
        public int expressionId;
        public string targetPlayerName;
    }

    public class GetChatListSVo
    {
        public List<UIChatSVo> chatList = new List<UIChatSVo>();
    }
}
