/*
 * Runs the HTTP account login and then loads the server list. AccountLogin starts LoadServerList,
 * which waits for UseLogin to set loginState from the reply text and then runs GetServerList. On
 * success that method saves settings and waits for UpdateServerList; on failure it shows a dialog,
 * and some failures clear the saved credentials. After a list is stored, the client version is
 * checked against the list's bounds and OpenAccount announces the login.
 */
using battle;
using System.Collections;
using UIFramework;
using UnityEngine;

public class LoginServerMgr : PureSingleton<LoginServerMgr>
{

    public ELoginState loginState;
    /// <summary>
    /// Both bounds stay 0 until UpdateServerList parses a list.
    /// </summary>
    int minVersion = 0;
    int maxVersion = 0;

    /// <summary>
    /// Set by UseLogin from the exact reply text; any unknown reply becomes LoginFailed.
    /// </summary>
    public enum ELoginState
    {
        ConnectFailed = 0,
        LoginFailed = 1,
        LoginSuccess = 2,
        Usename_Not_Exist = 3,
        accout_locked = 4
    }

    /// <summary>
    /// 帐户登录
    /// </summary>
    public void AccountLogin()
    {
        Engine.Instance.StartCoroutine(LoadServerList());
    }

    IEnumerator LoadServerList()
    {
        // 游戏登陆验证
        yield return Engine.Instance.StartCoroutine(UseLogin());
        // Runs only after UseLogin has finished, because the nested coroutine is yielded first.
        yield return GetServerList();
    }

    IEnumerator GetServerList()
    {
        if (loginState == ELoginState.LoginSuccess)
        {
            OutLog.Log("登陆成功");

            SettingData.SaveUserSetting();
            // 获取服务器列表
            yield return Engine.Instance.StartCoroutine(UpdateServerList());
        }
        else if (loginState == ELoginState.ConnectFailed)
        {
            UIDialog.Show("ui_not_connect_server");
            yield break;
        }
        else if (loginState == ELoginState.LoginFailed)
        {
            // A wrong password clears the saved account name and password so they are not sent
            // again.
            SettingData.setting.accountName = string.Empty;
            SettingData.setting.accountPw = string.Empty;
            SettingData.SaveUserSetting();
            UIDialog.Show("ui_error_invalid_password");
            yield break;
        }
        else if (loginState == ELoginState.Usename_Not_Exist)
        {
            SettingData.setting.accountName = string.Empty;
            SettingData.setting.accountPw = string.Empty;
            SettingData.SaveUserSetting();
            UIDialog.Show("ui_usename_not_exist");
            yield break;
        }
        else if (loginState == ELoginState.accout_locked)
        {
            // A locked account keeps its saved credentials.
            UIDialog.Show("ui_login_accout_locked");
            yield break;
        }

        // 打开服务器列表
        if (PureSingleton<ServerListDataMgr>.instance.updateServerResult)
        {
            // Example: with version 3, min 5 forces an update and max 5 offers an optional one.
            // With min 2 and max 3, neither dialog shows. OpenAccount runs in every case.
            if (Engine.Instance.ClientVersion < minVersion)
            {
                UIDialog.ShowOneBtn("ui_version_update_compel", ShowNewVersion);
			}
			else if (Engine.Instance.ClientVersion < maxVersion)
			{
                UIDialog.ShowTwoBtn("ui_version_update_optional", () =>
				{
					OutLog.Log("平台Cfg:" + Util.ToJson(PlatformCfgHelper.instance.GetAllCfg()));
					OutLog.Log(string.Format("平台：{0},更新版本跳转URL：{1}", SDK.platformId, SDK.platformCfg.url));
					Application.OpenURL(SDK.platformCfg.url);
				}, null);
            }

			OpenAccount();           
        }
        else
        {
            // Without servers, the only button quits the application.
            UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", Application.Quit);
        }
    }

    void OpenAccount()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
        MessageCenter.PostMessage(EMessage.Login_Account_Success);

        if (!PureSingleton<UIMainCityUtil>.instance.IsInMainCity)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
        }
    }

    void ShowNewVersion()
    {
        // Confirming reopens this same dialog before opening the update URL, so the dialog keeps
        // coming back.
        UIDialog.ShowOneBtn("检测到有新的版本，请前往更新", () =>
        {
            ShowNewVersion();
            Application.OpenURL(SDK.platformCfg.url);
        });
    }

    public IEnumerator UseLogin()
    {
        UIWaiting.Show();
        WWW www = new WWW(PathRule.ServerRootPath + "UseLogin?" + GetHttpParam());

        OutLog.Log("开始登陆,URL=" + PathRule.ServerRootPath + "UseLogin");

        yield return www;
        UIWaiting.Hide();

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Login failed " + www.error);
            loginState = ELoginState.ConnectFailed;
            yield break;
        }
        OutLog.Log("登陆返回结果码：" + www.text);

        // Replies are compared as exact strings, so extra whitespace or other text leads to
        // LoginFailed.
        if (www.text == "success")
        {
            loginState = ELoginState.LoginSuccess;
        }
        else if (www.text == "usename_not_exist")
        {
            loginState = ELoginState.Usename_Not_Exist;
        }
        else if (www.text == "accout_locked")
        {
            loginState = ELoginState.accout_locked;
        }
        else
        {
            loginState = ELoginState.LoginFailed;
        }
    }

    public IEnumerator UpdateServerList()
    {
        UIWaiting.Hide();
        WWW www = new WWW(string.Concat(PathRule.ServerRootPath, "GetServerList?version=", Engine.Instance.ClientVersion, "&platform=", SDK.platformId));

        yield return www;
        UIWaiting.Hide();

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Load ServerList Failed " + www.error);
            yield break;
        }
        // The reply text is parsed into ServerListVo; the raw object is kept for the
        // recommended-first fallback in curServerVo.
        ServerListVo vo = Util.ToObject<ServerListVo>(www.text);
        PureSingleton<ServerListDataMgr>.instance.serverListVo = vo;

        // Rebuilt on every call: recommended servers first, then common ones, leaving out any
        // entry whose test is not 0.
        PureSingleton<ServerListDataMgr>.instance.serverList = new System.Collections.Generic.List<ServerVo>();
        for (int i = 0; i < vo.recommend.Count; i++)
        {
            if (vo.recommend[i].test == 0)
            {
                PureSingleton<ServerListDataMgr>.instance.serverList.Add(vo.recommend[i]);
            }
        }
        for (int j = 0; j < vo.common.Count; j++)
        {
            if (vo.common[j].test == 0)
            {
                PureSingleton<ServerListDataMgr>.instance.serverList.Add(vo.common[j]);
            }
        }

        minVersion = vo.minVersion;
        maxVersion = vo.maxVersion;
    }

    private string GetHttpParam()
    {
        // A non-empty visitor name sends an empty user and password. Otherwise both are
        // URL-escaped, and null becomes empty.
        bool isVisitor = !string.IsNullOrEmpty(SettingData.setting.visitorName);
        return string.Format("platformId={0}&user={1}&password={2}&device={3}&visitor_name={4}", SDK.platformId, isVisitor ? string.Empty : System.Uri.EscapeDataString(SettingData.setting.accountName ?? string.Empty), isVisitor ? string.Empty : System.Uri.EscapeDataString(SettingData.setting.accountPw ?? string.Empty), SystemInfo.deviceUniqueIdentifier, SettingData.setting.visitorName);
    }

}
