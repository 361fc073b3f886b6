using UnityEngine;

public class EngineRule
{

    /// <summary>
    /// 游戏主窗口宽度
    /// </summary>
    public static int GameWidth = 1280;
    /// <summary>
    /// 游戏主窗口高度
    /// </summary>
    public static int GameHeight = 720;

    /// <summary>
    /// 发送心跳时间
    /// </summary>
    public const int PingTime = 15;

    public enum GameMainEvent
    {
		/// <summary>
		/// 游戏主类Awake事件
		/// </summary>
		OnAwake,
		/// <summary>
		/// 游戏主类OnDestroy
		/// </summary>
		OnDestroy,
		/// <summary>
		/// 注销事件
		/// </summary>
        OnLogout,
		/// <summary>
		/// 登陆成功事件
		/// </summary>
        OnLogin,
		/// <summary>
		/// 收到服务器消息包
		/// </summary>
		Msg_Rec
    }
}
