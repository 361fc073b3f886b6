/// <summary>
/// Handles chat replies from the server, switching on the command code. Outside initial loading,
/// the waiting overlay is hidden for commands below ECmdLoginRegStart. A failed send is reported to
/// the player. A fetched chat list is stored, and during initial loading GameInitRequest.Reception
/// is then called. A pushed message is added to UIChatDataMgr and passed to UINoticeMgr for
/// display.
/// </summary>
public class UiChatReception : NetBaseReception<UiChatReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }

        switch ((ChatCmd)mCmd)
        {
            // Both send commands share one reply shape. Only a failure result reaches the player;
            // a success shows nothing here.
            case ChatCmd.SEND_CHAT:
            case ChatCmd.SEND_EXPRESSION:
                CommonResult sendResult = Util.ToObject<CommonResult>(json);
                if (sendResult.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(sendResult.result);
                }
                break;
            case ChatCmd.GET_CHAT_LIST:
                UIChatNetVo.GetChatListSVo listVo = Util.ToObject<UIChatNetVo.GetChatListSVo>(json);
                PureSingleton<UIChatDataMgr>.instance.SetChatList(listVo.chatList);
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            case ChatCmd.PUSH_CHAT:
                UIChatSVo chat = Util.ToObject<UIChatSVo>(json);
                PureSingleton<UIChatDataMgr>.instance.AddChat(chat);
                PureSingleton<UINoticeMgr>.instance.StartShow(chat);
                break;
        }
    }
}
