/*
 * Registration goes over HTTP to the login server, not over the game socket. Confirm runs Register
 * as a coroutine on Engine with the trimmed user, the password as typed and isBind. Register sends
 * the escaped user and password together with the platform id, the device id and, when binding,
 * the saved visitor name. A connection error or any reply other than "success" shows a dialog. On
 * success the credentials are saved and the visitor name is cleared. A bind then only marks the
 * account as non-visitor, while a new registration starts a login.
 */
using System.Collections;
using UIFramework;
using UnityEngine;

/// <summary>
/// 注册账号；从设置打开（UIAccountCreatePanelType.Bind）时把当前游客绑定到新账号
/// </summary>
public class UICreateAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnConfirm;
    public UIEventListener.VoidDelegate OnClose;

    internal UIInput userInput;
    internal UIInput passwordInput;
    internal bool isBind;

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
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnConfirm;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // Only whether PanelData was passed matters; its content is ignored. Null means a plain
        // registration.
        isBind = panelData != null;
    }
}

public class UICreateAccountLogic : UIBaseLogic<UICreateAccountPanel>
{
    protected override void InitPanel()
    {
        // Only the user is trimmed. The password is kept as typed, just as the login panel stores
        // it.
        panel.OnConfirm = g => Engine.Instance.StartCoroutine(Register(panel.userInput.value.Trim(), panel.passwordInput.value, panel.isBind));
        panel.OnClose = g => MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CreateAccount);
    }

    // 登录服注册账号，回复 "success" 或错误码名（即提示文字的 key）
    IEnumerator Register(string user, string password, bool isBind)
    {
        UIWaiting.Show();
        // The visitor name goes out only when binding; otherwise the parameter is empty.
        WWW www = new WWW(string.Format("{0}Register?platformId={1}&user={2}&password={3}&device={4}&visitor_name={5}", PathRule.ServerRootPath, SDK.platformId, System.Uri.EscapeDataString(user), System.Uri.EscapeDataString(password), SystemInfo.deviceUniqueIdentifier, isBind ? SettingData.setting.visitorName : string.Empty));
        yield return www;
        UIWaiting.Hide();
        if (!string.IsNullOrEmpty(www.error))
        {
            UIDialog.Show("ui_not_connect_server");
            yield break;
        }
        if (www.text != "success")
        {
            UIDialog.Show(www.text);
            yield break;
        }
        SettingData.setting.accountName = user;
        SettingData.setting.accountPw = password;
        // With the visitor name cleared, later logins use the account, and UIAccountMgr.hasAccount
        // stays true through accountName.
        SettingData.setting.visitorName = string.Empty;
        SettingData.SaveUserSetting();
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CreateAccount);
        // A bind keeps the current session and only updates the flag, while a fresh registration
        // logs in through the login server.
        if (isBind)
            PlayerData.accountVo.visitor = false;
        else
            LoginServerMgr.instance.AccountLogin();
    }
}
