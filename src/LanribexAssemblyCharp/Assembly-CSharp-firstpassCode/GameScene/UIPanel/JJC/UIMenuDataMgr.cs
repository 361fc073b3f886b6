/*
 * Singleton holding arena state: the latest info reply, the match result, the battle init data and
 * the rank lists. The constructor registers it with the battle data manager and the dispose
 * manager, and Dispose clears only the match result. SetJJCInfoVo sorts records, filters the
 * lineup and posts JJC_Update_Info. The lineup helpers edit cardPoslist in place, and
 * SetJJCCardPos sends that list. JJCIsStart checks the server hour against two daily windows.
 */
using System;
using System.Collections.Generic;

public class UIJJCDataMgr : PureSingleton<UIJJCDataMgr> , IDispose
{
	#region private
	/// <summary>
	/// Replaced as whole lists by SetJJCRank.
	/// </summary>
	public List<UIJJCNetVo.ArenaRankVo> preRanks = new List<UIJJCNetVo.ArenaRankVo>();
	public List<UIJJCNetVo.ArenaRankVo> ranks = new List<UIJJCNetVo.ArenaRankVo>();
	#endregion

	#region 属性
	/// <summary>
	/// 竞技场信息
	/// </summary>
	public UIJJCNetVo.GetArenaInfoSVo JJCInfoVo
	{
		get; private set;
	}
	/// <summary>
	/// 匹配信息
	/// </summary>
	public UIJJCNetVo.MatchingResultSVo matchingSVo
	{
		get; private set;
	}
	#endregion

	#region 构造函数
	public UIJJCDataMgr()
	{
		battle.HBattleDataMgr.instance.mgrList.Add( this );
		PureSingleton<DisposeDataMgr>.instance.Add( this );
	}
	#endregion

	#region helper
	/// <summary>
	/// 设置竞技场信息
	/// </summary>
	/// <param name="mJJCInfoVo"></param>
	public void SetJJCInfoVo( UIJJCNetVo.GetArenaInfoSVo mJJCInfoVo )
	{
		JJCInfoVo = mJJCInfoVo;
		// Newest records first, since the sort is by time in descending order.
		JJCInfoVo.records.Sort( ( a , b ) => b.time.CompareTo( a.time ) );

		// Lineup entries whose card UICardDataMgr does not return are dropped.
		var cardPoslist = new List<UIJJCNetVo.CardPosVo>();
		JJCInfoVo.cardPoslist.ForEach( vo =>
		{
			if ( PureSingleton<UICardDataMgr>.instance.GetCard( (int)vo.cardId ) != null )
			{
				cardPoslist.Add(vo);
			}
		} );
		JJCInfoVo.cardPoslist = cardPoslist;
		MessageCenter.PostMessage( EMessage.JJC_Update_Info );
	}
	/// <summary>
	/// 设置匹配信息
	/// </summary>
	/// <param name="mMatchingSVo"></param>
	public void SetJJCMatchingVo( UIJJCNetVo.MatchingResultSVo mMatchingSVo )
	{
		//没有找到合适的对手
		if ( mMatchingSVo.targetId <= 0 )
		{
			UIDialog.ShowOneBtn( "ui_not_match_player" , () => { MessageCenter.PostMessage( EMessage.Hide_View , UIFramework.EPanelID.JJCFindEnemy ); } );
			return;
		}
		matchingSVo = mMatchingSVo;
		MessageCenter.PostMessage( EMessage.JJC_Update_Matching_Info , mMatchingSVo );
	}
	/// <summary>
	/// 战斗初始数据
	/// </summary>
	public battle.BattleInitPushSVo battleInitVo
	{
		get; private set;
	}
	/// <summary>
	/// 战斗初始数据
	/// </summary>
	public void SetJJCBattleDtatVo( battle.BattleInitPushSVo mInitVo )
	{
		battleInitVo = mInitVo;
	}
	/// <summary>
	/// 添加到备战区
	/// </summary>
	public void AddBattleCard( long cardId )
	{
		// The lineup holds at most 5 cards; extra adds, or adds before any info arrives, are
		// ignored without a message.
		if ( JJCInfoVo == null || JJCInfoVo.cardPoslist.Count >= 5 )
			return;
		JJCInfoVo.cardPoslist.Add( new UIJJCNetVo.CardPosVo() { cardId = cardId } );
		// ResetEmbattle renumbers all entries by list order: with three cards at 0, 1 and 2, the
		// fourth gets index 3.
		ResetEmbattle();
	}
	/// <summary>
	/// 从卡牌位置vo列表中删除
	/// </summary>
	/// <param name="cardId"></param>
	public void RemoveBattleCard( long cardId )
	{
		if ( JJCInfoVo == null )
			return;
		// If the card is not in the list, Find returns null and nothing is removed. The remaining
		// entries keep their index values.
		JJCInfoVo.cardPoslist.Remove( JJCInfoVo.cardPoslist.Find( vo => cardId == vo.cardId ) );
	}
	/// <summary>
	/// 备战区是否包含对象
	/// </summary>
	/// <param name="cardId"></param>
	/// <returns></returns>
	public bool ContainsBattleList( long cardId )
	{
		// Needs JJCInfoVo to be set; unlike the add and remove helpers, it has no null check.
		return JJCInfoVo.cardPoslist.Find( vo => vo.cardId == cardId ) == null ? false : true;
	}
	/// <summary>
	/// Overwrites every index with the entry's list position, including indices set by dragging.
	/// </summary>
	private void ResetEmbattle()
	{
		for ( int i = 0 ; i < JJCInfoVo.cardPoslist.Count ; i++ )
		{
			var v = JJCInfoVo.cardPoslist[i];
			v.index = i;
		}
	}

	internal void SetJJCRank( UIJJCNetVo.GetArenaRankSVo arenaRank )
	{
		preRanks = arenaRank.preRanks;
		ranks = arenaRank.ranks;
		// The view is opened before Rank_Get_DanRankInfo is posted, so UIJJCRankLogic can switch
		// its rank group.
		PureSingleton<OpenViewMgr>.instance.OpenView( UIFramework.EPanelID.JJCRank );
		MessageCenter.PostMessage( EMessage.Rank_Get_DanRankInfo );
	}

	public bool JJCIsStart()
	{
		var hour = TimerUtils.GetServerTime().Hour;
		// Hours are whole and the end is exclusive: with a start of 12 and a length of 2, hours 12
		// and 13 are open. A window does not wrap past midnight, so a start of 23 opens only hour
		// 23.
		if ( hour >= WorldRule.firstRealTimeStart && (hour < WorldRule.firstRealTimeStart + WorldRule.real_arena_time_left) )
		{
			return true;
		}
		if ( hour >= WorldRule.secondRealTimeStart && (hour < WorldRule.secondRealTimeStart + WorldRule.real_arena_time_left) )
		{
			return true;
		}
		return false;
	}
	#endregion

	//实现接口
	void IDispose.Dispose()
	{
		// Only the match result is cleared; info, ranks and battle init data are kept.
		matchingSVo = null;
	}

	internal void ChangeBattleFieldState( string videoId )
	{
		var vo = JJCInfoVo.records.Find( a => a.videoId.CompareTo( videoId ) == 0 );
		if ( vo != null )
		{
			vo.isShare = true;
		}
		// The share message is posted even when no record matches videoId.
		MessageCenter.PostMessage( EMessage.JJC_ShareBattle , videoId );
	}
}
