/// <summary>
/// 账号：本地是否存有可直接登录的账号（普通账号或游客）
/// </summary>
public class UIAccountMgr : PureSingleton<UIAccountMgr>
{
    /// <summary>
    /// True when either a saved account name or a saved visitor name is non-empty. The password is
    /// not checked.
    /// </summary>
    public bool hasAccount
    {
        get { return !string.IsNullOrEmpty(SettingData.setting.accountName) || !string.IsNullOrEmpty(SettingData.setting.visitorName); }
    }
}
