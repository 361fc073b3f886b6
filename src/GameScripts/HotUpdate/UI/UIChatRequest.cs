/// <summary>
/// Builds chat requests and sends them on the chat module. Text and expression sends show the
/// waiting indicator first and leave the other field at its default, so a text request has
/// expressionId 0 and an expression request has null content. Fetching the list sends no body and
/// shows no indicator.
/// </summary>
public class UIChatRequest
{
    public static void SendChat(ChannelType channel, string content, string targetPlayerName)
    {
        UIWaiting.Show();
        UIChatNetVo.SendChatCVo cVo = new UIChatNetVo.SendChatCVo();
        cVo.channel = channel;
        cVo.content = content;
        cVo.targetPlayerName = targetPlayerName;
        GameSocket.SendMessage(ENetModule.Chat, (int)ChatCmd.SEND_CHAT, cVo);
    }

    public static void SendExpression(ChannelType channel, int expressionId, string targetPlayerName)
    {
        UIWaiting.Show();
        UIChatNetVo.SendChatCVo cVo = new UIChatNetVo.SendChatCVo();
        cVo.channel = channel;
        cVo.expressionId = expressionId;
        cVo.targetPlayerName = targetPlayerName;
        GameSocket.SendMessage(ENetModule.Chat, (int)ChatCmd.SEND_EXPRESSION, cVo);
    }

    public static void GetChatList()
    {
        GameSocket.SendMessage(ENetModule.Chat, (int)ChatCmd.GET_CHAT_LIST);
    }
}
