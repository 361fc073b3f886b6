/// <summary>
/// Sends account commands to the game server through GameSocket. Login, logout and question binding
/// show the waiting overlay, which UIAccountReception hides when the reply arrives. SetLanguage
/// sends without showing it.
/// </summary>
public class UIAccountRequest
{
    /// <summary>
    /// 连上游戏服后登录（账号已在登录服验证过）
    /// </summary>
    public static void LoginToServer()
    {
        UIWaiting.Show();
        // Credentials come from SettingData, so callers must store the account name, password or
        // visitor name there first, as the login and register flows do.
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.LOGIN, new UILoginAccountCVo
        {
            platformId = SDK.platformId,
            user = SettingData.setting.accountName,
            password = SettingData.setting.accountPw,
            visitorName = SettingData.setting.visitorName
        });
    }

    public static void SetLanguage(SettingInfo.Langulage language)
    {
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.SET_LANGUAGE, new UISetLanguageCVo { language = language });
    }

    public static void LoginOut()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.LOGIN_OUT);
    }

    /// <summary>
    /// 绑定密保问题
    /// </summary>
    public static void BindQuestion(string question, string answer)
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.BIND_QUESTION, new UIBindQuestionCVo { question = question, answer = answer });
    }
}
