/*
 * Login screen view. Its buttons stay hidden until the logo tween ends. Then the login button
 * appears and, for a saved account, the HTTP login starts. UILoginLogic sets the click delegates.
 * The success message from LoginServerMgr calls OnLoginSuccess, which reveals the server and
 * switch-account buttons. The ReChoice button toggles the server list, and closing the list
 * refreshes the server label.
 */
using UIFramework;
using UnityEngine;

public class UiLoginPanel : UIBasePanel {
    #region 按钮绑定
    //服务器列表
    private GameObject serverListGo;
    //服务器选择按钮
    private UILabel serverLabel;
    //服务器列
    private UIServerListView serverListView;
    //游戏大标志
    private TweenColor TC_LOGO;
    //登陆按钮
    private GameObject LoginBtn;
    //服务器选择按钮
    private GameObject ReChoice;
    //切换账户按钮
    private GameObject SwitchBtn;


    private GameObject yundingBtn;
    //修改账号按钮
    private GameObject zhanghaoBtn;

    private GameObject kefuBtn;
    #endregion

    #region 回调委托
    /// <summary>
    /// Set by UILoginLogic; AddDelegate copies their current values onto the buttons, so a later
    /// reassignment has no effect on the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnLoginClick;
    public UIEventListener.VoidDelegate OnSwitchAccount;
    #endregion

    #region 事件绑定
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        serverListGo = transform.Find("ServerList").gameObject;     
        serverLabel = transform.Find("ReChoice/Label").GetComponent<UILabel>();
        serverListView = serverListGo.AddComponent<UIServerListView>();
        // Hidden until the ReChoice button toggles it.
        serverListGo.SetActive(false);

        LoginBtn = transform.Find("LoginBtn").gameObject;
        ReChoice = transform.Find("ReChoice").gameObject;
        SwitchBtn = transform.Find("SwitchBtn").gameObject;




        yundingBtn = GameObjectUtil.FindChildGO(transform, "yundingBtn");
        LoginBtn.SetActive(false);
        ReChoice.SetActive(false);
        SwitchBtn.SetActive(false);

        TC_LOGO = GameObjectUtil.FindChildComponent<TweenColor>(transform, "LOGO");
        // Automatic login waits for the logo tween, so a saved account starts logging in only
        // after the intro animation.
        TC_LOGO.AddOnFinished(() =>
        {
            LoginBtn.SetActive(true);

            if (PureSingleton<UIAccountMgr>.instance.hasAccount)
            {
                LoginServerMgr.instance.AccountLogin();
            }

            
        });
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(LoginBtn).onClick = OnLoginClick;
        MyEventListener.Get(ReChoice).onClick = OnSelectServer;
        MyEventListener.Get(SwitchBtn).onClick = OnSwitchAccount;
    }

    protected override void OnShowPanel() 
    {
        // Clears the flag set by a forced logout once the login screen is shown again.
        UILoginMgr.logoutState = false;

        OpenLoginNotice();
    }

    private void OpenLoginNotice()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginUpdateLog);
    }

    public void SetServerName()
    {
        var curSerber = PureSingleton<ServerListDataMgr>.instance.curServerVo;
        string name = PureSingleton<ServerListDataMgr>.instance.GetToServerName(curSerber);
        // The decorated server name is inserted into the localized label text.
        serverLabel.text = Language.text("ui_login_change_server", name);
        
    }

    public void CloseServerList()
    {
        serverListGo.SetActive(false);
        SetServerName();
    }

    private void OnSelectServer(GameObject go)
    {
        // Toggles visibility; the list view itself is filled only on the first call.
        serverListGo.SetActive(!serverListGo.activeSelf);
        serverListView.ShowServerList();
    }

    protected override void PanelWillDestroy()
    {
        // Saves user settings when the panel is destroyed, which includes the chosen server name.
        SettingData.SaveUserSetting();
    }

    #endregion

    public void OnLoginSuccess()
    {
        ReChoice.SetActive(true);
        SwitchBtn.SetActive(true);
		yundingBtn.SetActive(false);
        SetServerName();
    }
}
