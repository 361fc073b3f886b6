/*
 * The account login dialog. On show, the inputs are filled from the saved settings. Login writes
 * the trimmed user, the password as typed and an empty visitor name back into SettingData, then
 * calls LoginServerMgr.AccountLogin, so the login reads the new credentials from those settings.
 * Register opens the CreateAccount panel.
 */
using UIFramework;

/// <summary>
/// 账号登录：输入账号密码登录，或去注册账号
/// </summary>
public class UILoginAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnLogin;
    public UIEventListener.VoidDelegate OnRegister;

    internal UIInput userInput;
    internal UIInput passwordInput;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        userInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "UserInput");
        passwordInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "PasswordInput");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LoginBtn")).onClick = OnLogin;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RegisterBtn")).onClick = OnRegister;
    }

    protected override void OnShowPanel()
    {
        userInput.value = SettingData.setting.accountName;
        passwordInput.value = SettingData.setting.accountPw;
    }
}

public class UILoginAccountLogic : UIBaseLogic<UILoginAccountPanel>
{
    protected override void InitPanel()
    {
        panel.OnLogin = g =>
        {
            SettingData.setting.accountName = panel.userInput.value.Trim();
            SettingData.setting.accountPw = panel.passwordInput.value;
            // Clearing the visitor name makes this an account login rather than a guest one.
            // Unlike registration, these settings are not saved with SaveUserSetting here.
            SettingData.setting.visitorName = string.Empty;
            LoginServerMgr.instance.AccountLogin();
        };
        panel.OnRegister = g => MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateAccount);
    }
}
