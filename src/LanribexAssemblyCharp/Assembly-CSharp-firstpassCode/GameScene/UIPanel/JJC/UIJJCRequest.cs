/*
 * Static senders for arena requests on the JJC socket module. Every sender except SetJJCCardPos
 * shows the waiting overlay first, and UIJJCReception hides it when a reply comes. Replies are
 * handled in UIJJCReception by the same EJJCCmd value.
 */
using battle;

public class UIJJCRequest
{
	/// <summary>
	/// 发送获取竞技场信息
	/// 37_1 请求竞技场信息（备战阵型） (37-1)
	/// </summary>
	public static void GetArenaInfo()
	{
		UIWaiting.Show();
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.GET_ARENA_INFO );
	}
	/// <summary>
	/// 设置备战阵型
	/// 37_2 设置备战阵型
	/// </summary>
	public static void SetJJCCardPos(  )
	{
		var vo = new UIJJCNetVo.SetCardPosCVo();
		// Sends the list held by UIJJCDataMgr, so changes made through AddBattleCard and
		// RemoveBattleCard are what the server receives.
		vo.cardPoslist = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardPoslist;
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.SET_CARD_POS , vo );
	}
	
	/// <summary>
	/// 发送开始匹配
	/// 37_3 开始匹配 (37-3)
	/// </summary>
	public static void StartMatching()
	{
		UIWaiting.Show();
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.START_MATCHING );
	}

	/// <summary>
	/// 37-7 请求日排行榜
	/// </summary>
	public static void GetArenaRank()
	{
		UIWaiting.Show();
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.GET_ARENA_RANK );
	}
	
	/// <summary>
	/// 37_5 领取每日奖励
	/// </summary>
	public static void GetDailyReward()
	{
		UIWaiting.Show();
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.GET_DALIY_REWATD );
	}
	/// <summary>
	/// 分享竞技场战报
	/// 37_6	分享竞技场战报
	/// </summary>
	public static void Share( string id )
	{
		UIWaiting.Show();
		var vo = new UIJJCNetVo.ShareBattleVideoCVo();
		vo.videoId = id;
		GameSocket.SendMessage( ENetModule.JJC , (int)EJJCCmd.SHARE_BATTLE_VIDEO , vo );
	}
}
