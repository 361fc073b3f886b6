/*
 * Boots the game client as a MonoBehaviour. Awake publishes the static Instance and sets the UI
 * root width from the screen shape. Start runs static initialization, raises the OnAwake event,
 * and then, unless isPlot is set, configures analytics, the socket, click forwarding and asset
 * loading. Loading finishes in CheckUpdateFinish, which opens the Login scene or the language
 * picker. Each frame, Update advances every timer and, outside plot mode, drives GameInitMgr.
 * Incoming socket messages arrive through ProcessNetMessage and are passed to NetReceptionMgr.
 */
using UnityEngine;
using System;
using UIFramework;
using UIEventSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏启动程序
/// </summary>
public class Engine : MonoBehaviour, IClientCallback
{

	/// <summary>
	/// Assigned in Awake, so it is set before any Start runs.
	/// </summary>
	public static Engine Instance;
	public UIRoot uiRoot;

    public string intranetAddress = "http://192.168.99.202:8080";
    /// <summary>
    /// 服务器ios外网地址
    /// </summary>
    public string iOS_internetAddress = "http://ios1.gameserver.example:8080";
    /// <summary>
    /// 服务器安卓外网地址
    /// </summary>
    public string Android_internetAddress = "http://and1.gameserver.example:8080";

    /// <summary>
    /// Taptap服务器地址
    /// </summary>
    public string Taptap = "https://tap.gameserver.example:8443";

    /// <summary>
    /// 测试服地址
    /// </summary>
    public string TestServer = "https://ios2.gameserver.example:8443/Master/";
    public NetAddressType AddressType;
    /// <summary>
    /// Chooses the server URL from AddressType. Any value without its own case falls back to
    /// intranetAddress.
    /// </summary>
    public string masterAddress{
        get
        {
            switch (AddressType)
            {
                case NetAddressType.iOS_internet:
                    return iOS_internetAddress;
                case NetAddressType.Android_internet:
                    return Android_internetAddress;
                case NetAddressType.Taptap:
                    return Taptap;
                case NetAddressType.TestServer:
                    return TestServer;
                default:
                    return intranetAddress;
            }
          
        }
    }
    


    //客户端版本
    public int ClientVersion = 1;

    /// <summary>
    /// 纵横比
    /// </summary>
    public float AspectRatio = .66f;

    public bool isPlot = false;
    void Awake()
    {
        Instance = this;
        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
        }
        // Ratio is height over width. At 1080/1920 = 0.5625, which is below 0.66, the width is
        // 1560. At 1536/2048 = 0.75 the width is 1280.
        uiRoot.manualWidth = Screen.height / (float)Screen.width >= AspectRatio ? 1280 : 1560;
        // The chosen width is published so code without the UIRoot can read it.
        EngineRule.GameWidth = uiRoot.manualWidth;
    }

    // Use this for initialization
    void Start()
    {
        StaticInitialization.StaticInitialization.doOnce();
        UIEventSystem.UIEventMgr.Raise(EngineRule.GameMainEvent.OnAwake, this);
        Input.multiTouchEnabled = true;

        // In plot mode, setup stops here: no socket, no persistence across scenes, no loading.
        if (isPlot) { return; }

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", SDK.platformName);
        Application.runInBackground = true;
        // -1 is Unity's SleepTimeout.NeverSleep value, which keeps the screen awake.
        Screen.sleepTimeout = -1;
        DontDestroyOnLoad(this.gameObject);

        // The constructor stores itself in GameSocket.Instance, so the local variable is not kept.
        // Setting callback sends parsed messages back to ProcessNetMessage.
        GameSocket mGameSocket = new GameSocket();
        mGameSocket.callback = this;

        UICamera.onClick = delegate (GameObject go)
        {
            MessageCenter.PostMessage(EMessage.UICamera_Click, go);
        };

        // GameLoad calls CheckUpdateFinish when loading completes.
        GameLoad.StartLoad(CheckUpdateFinish);

        
    }


    private void CheckUpdateFinish()
    {
        if (PureSingleton<UISelectLanguageMgr>.instance.IsSelect())
        {
            SceneManager.LoadScene("Login");
        }
        else
        {
	        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SelectLanguage);
        }
    }	

	// Update is called once per frame

	void Update()
	{
        // Each timer is wrapped in its own try, so one failing timer is logged without skipping
        // the rest.
        TimerManager.timerList.ForEach((IAnimatable advance) =>
        {
            try
            {
                advance.AdvanceTime();
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        });
		
		if (!isPlot) {
			GameInitMgr.Update ();
		}
	}

    /// <summary>
    /// 程序退出
    /// </summary>
    void OnDestroy()
    {
        // GameSocket.Instance is null if Start returned early in plot mode.
        if (GameSocket.Instance != null)
            GameSocket.Instance.Disconnect();
        Debug.Log("退出游戏");
        TalkingDataGA.OnEnd();
    }

	/// <summary>
	/// 网络消息处理
	/// </summary>
	/// <param name="msg">Message.</param>
	/// <param name="clientJson">Client json.</param>
	public void ProcessNetMessage(Msg msg, string clientJson)
	{
        OutLog.Log(string.Format("<color='green'>[{3}] ReceiveMessage  module = {0}({1}) , cmd = {2}</color>", (ENetModule)msg.module, msg.module, msg.cmd, TimerUtils.GetNowTimer()));

		NetReceptionMgr.PostReception(msg,clientJson);
	}
}
