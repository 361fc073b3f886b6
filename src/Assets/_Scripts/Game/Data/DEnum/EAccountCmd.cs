/// <summary> 账号协议 </summary>
public enum EAccountCmd
{
    LOGIN = 1,          // 登录游戏服
    SET_LANGUAGE = 2,   // 设置语言
    LOGIN_OUT = 3,      // 登出
    BIND_QUESTION = 4,  // 绑定密保
}
