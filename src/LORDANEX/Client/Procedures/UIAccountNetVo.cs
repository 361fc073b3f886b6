/// <summary>
/// Account message bodies: the login request, the login reply, the language request and the
/// security-question binding request.
/// </summary>
public class UILoginAccountCVo
{
    public int platformId;
    public string user;
    public string password;
    /// <summary>
    /// Filled from the saved visitor name. It is empty after an account login or a registration.
    /// </summary>
    public string visitorName;
}

public class UILoginAccountSVo : CommonResult
{
    public bool visitor;            //游客账号
    public bool unbindQuestion;     //还未绑定（游客未绑定账号 / 账号未设密保）
    public PlayerVo playerBaseSVo;  //账号下的角色，为空时需创建角色
}

public class UISetLanguageCVo
{
    public SettingInfo.Langulage language;
}

public class UIBindQuestionCVo
{
    public string question;
    public string answer;
}
