public enum ChatCmd
{
    SEND_CHAT = 1,          //发送聊天
    SEND_EXPRESSION = 2,    //发送表情
    GET_CHAT_LIST = 3,      //聊天记录
    PUSH_CHAT = 10001,      //新聊天
}
