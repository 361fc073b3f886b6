/*
 * Handles arena server replies. It casts the command to EJJCCmd and turns the JSON into the
 * matching SVo. Where a result code is checked and is not success, it shows a tip and stops.
 * Successful replies store data in UIJJCDataMgr or post messages that open or refresh views. The
 * waiting overlay shown by UIJJCRequest is hidden on each reply, except while the game's initial
 * requests run.
 */
using battle;

public class UIJJCReception : NetBaseReception<UIJJCReception>, INetReception
{
	/// <summary>
	/// 竞技场收取数据
	/// </summary>
	/// <param name="mCmd"></param>
	/// <param name="json"></param>
	/// <param name="clientJson"></param>
	public void ProcessNetMessage( int mCmd , string json , string clientJson )
	{
		// During the initial request phase the waiting overlay is left alone here.
		if ( !GameInitRequest.isInitRequest )
		{
			UIWaiting.Hide();
		}
		EJJCCmd cmd = (EJJCCmd)mCmd;
		switch ( cmd )
		{
			case EJJCCmd.GET_ARENA_INFO:
				var infoVo = Util.ToObject<UIJJCNetVo.GetArenaInfoSVo>( json );
				if ( infoVo.result != EResultCode.scucess )
				{
					NetResultCode.TipResult( infoVo.result );
					return;
				}
				// SetJJCInfoVo posts JJC_Update_Info, which is the message UIJJCLogic.Show waits
				// for before opening the panel.
				PureSingleton<UIJJCDataMgr>.instance.SetJJCInfoVo( infoVo );
				if ( GameInitRequest.isInitRequest )
				{
					// Reached only after a successful info reply, because an error returns above.
					GameInitRequest.Reception();
				}
				break;
			case EJJCCmd.START_MATCHING:
				var startResult = Util.ToObject<UIJJCNetVo.StartMatchingSVo>( json );
				if ( startResult.result != EResultCode.scucess )
				{
					NetResultCode.TipResult( startResult.result );
					return;
				}
				MessageCenter.PostMessage( EMessage.Open_View  , UIFramework.EPanelID.JJCFindEnemy );
				break;

			//推送匹配结果信息
			case EJJCCmd.PUSH_MATCHING_RESULT:
				// No result code is checked; a missing opponent is handled inside
				// SetJJCMatchingVo.
				var resultVo = Util.ToObject<UIJJCNetVo.MatchingResultSVo>( json );
				PureSingleton<UIJJCDataMgr>.instance.SetJJCMatchingVo( resultVo );
				break;

			//设置备战阵形
			case EJJCCmd.SET_CARD_POS:
				var setResult = Util.ToObject<UIJJCNetVo.SetCardPosSVo>( json );
				if ( setResult.result != EResultCode.scucess )
				{
					NetResultCode.TipResult( setResult.result );
					return;
				}
				// On success nothing more is done; the lineup sent is already the one held in
				// UIJJCDataMgr.
				break;
			//请求日排行
			case EJJCCmd.GET_ARENA_RANK:
				// The rank reply is stored without a result check, and SetJJCRank then opens the
				// rank view.
				var rankVo = Util.ToObject<UIJJCNetVo.GetArenaRankSVo>( json );
				PureSingleton<UIJJCDataMgr>.instance.SetJJCRank(rankVo);
				break;
			//领取每日奖励
			case EJJCCmd.GET_DALIY_REWATD:
				var rewardSVo = Util.ToObject<UIJJCNetVo.GetDaliyRewardSVo>( json );
				if ( rewardSVo.result != EResultCode.scucess )
				{
					NetResultCode.TipResult( rewardSVo.result );
					return;
				}
				// The flag is set locally so that UIJJCLogic's chest button ignores further
				// clicks.
				PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.isGetDailyReward = true;
				MessageCenter.PostMessage( EMessage.JJC_Update_Reward );
				PureSingleton<UIGetRewardMgr>.instance.ShowReward( rewardSVo.resultVo );
				break;
			case EJJCCmd.SHARE_BATTLE_VIDEO:
				var shareSVo = Util.ToObject<UIJJCNetVo.ShareBattleVideoSVo>( json );
				if ( shareSVo.result != EResultCode.scucess )
				{
					NetResultCode.TipResult( shareSVo.result );
					return;
				}
				PureSingleton<UIJJCDataMgr>.instance.ChangeBattleFieldState( shareSVo.videoId );
				UIDialog.JustShowText("ui_jjc_shareSuccess");
				break;
		}
	}
}
