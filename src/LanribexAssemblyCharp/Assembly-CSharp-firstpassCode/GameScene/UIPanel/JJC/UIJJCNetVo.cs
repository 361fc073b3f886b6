/*
 * Data classes for the arena network messages, nested in UIJJCNetVo and grouped by command.
 * UIJJCReception turns server JSON into the SVo classes through Util.ToObject, and UIJJCRequest
 * sends SetCardPosCVo and ShareBattleVideoCVo. The computed properties look up cards and configs
 * each time they are read, so their results follow the current state of those managers.
 */
using System.Collections.Generic;
using System.Linq;

public class UIJJCNetVo
{
	//跨服竞技场
	#region 37_1 请求竞技场信息（备战阵型） (37-1)

	public class GetArenaInfoSVo : CommonResult
	{
		//{ pos, cardId }
		public List<CardPosVo> cardPoslist = new List<CardPosVo>();
		/// <summary>
		/// Builds a new list on each read; changing it does not change cardPoslist.
		/// </summary>
		public List<long> cardIdList
		{
			get
			{
				return cardPoslist.Select( vo => vo.cardId ).ToList();
			}
		}
		/// <summary>
		/// Each cardId is cast to int for the lookup. Ids with no card in UICardDataMgr are
		/// dropped, so this list can be shorter than cardPoslist.
		/// </summary>
		public List<CardVo> cardList
		{
			get
			{
				return cardPoslist.Select( vo => PureSingleton<UICardDataMgr>.instance.GetCard( (int)vo.cardId ) ).Where( cardVo => cardVo != null ).ToList();
			}
		}
		//段位
		public int myDan;

		//分数
		public int score;

		//连胜
		public int winningStreak;

		//总胜利数量
		public int totalWinNum;
		//总失败
		public int totalFiaureNum;

		//总平局
		public int totalDrawNum;

		//今日胜利数
		public int dayWinNum;

		//今日失败
		public int dayFiaureNum;

		//今日平局
		public int dayDrawNum;

		//今日是否领取奖励
		public bool isGetDailyReward;

		//竞技场战报列表
		public List<ArenaRecordVo> records = new List<ArenaRecordVo>();
	}
	//卡牌位置索引
	public class CardPosVo
	{
		//卡牌Id
		public long cardId;
		//卡位置索引
		public int index;
	}

	/// <summary>
	/// Carries only the result code of its reply.
	/// </summary>
	public class ChangeGroupSVo
	{
		//结果
		public EResultCode result;
	}

	#endregion

	#region 37_2 设置备战阵型(37-2)

	/// <summary>
	/// UIJJCRequest.SetJJCCardPos fills this with the list held by UIJJCDataMgr itself.
	/// </summary>
	public class SetCardPosCVo
	{
		//{ pos, cardId }
		public List<CardPosVo> cardPoslist = new List<CardPosVo>();
	}
	public class SetCardPosSVo
	{
		//结果
		public EResultCode result;
	}

	#endregion

	#region 37_3开始匹配(37-3)

	/// <summary>
	/// wait_time is in seconds.
	/// </summary>
	public class StartMatchingSVo
	{
		//结果
		public EResultCode result;

		//等待时间 秒为单位
		public long wait_time;
	}

	#endregion

	#region 37_4 推送匹配结果信息(37_4)

	/// <summary>
	/// UIJJCDataMgr.SetJJCMatchingVo treats any targetId of 0 or less as no opponent found.
	/// </summary>
	public class MatchingResultSVo
	{
		//目标id 如果是0则表示没有匹配到对手
		public long targetId;
		//对手名字
		public string targetName;
		//对手头像
		public string targetIcon;
		//对手段位
		public int targetDanId;
		//地图id
		public int mapId;
		//天气id
		public int weatherId;

		/// <summary>
		/// Looked up from mapId on every read; the result is whatever MapCfgHelper returns for that
		/// id.
		/// </summary>
		public MapCfg mapCfg
		{
			get
			{
				return BaseCfgHelper<MapCfgHelper,MapCfg>.instance.GetCfg( mapId );
			}
		}
		public WeatherCfg weatherCfg
		{
			get
			{
				return BaseCfgHelper<WeatherCfgHelper , WeatherCfg>.instance.GetCfg( weatherId );
			}
		}
	}



	#endregion

	#region 37_7 请求日排行榜 （37-7）
	public class GetArenaRankSVo
	{
		//之前赛季的竞技場排名榜
		public List<ArenaRankVo> preRanks = new List<ArenaRankVo>();
		//当前赛季的竞技場排名榜
		public List<ArenaRankVo> ranks = new List<ArenaRankVo>();
	}
	//竞技场排行信息
	public class ArenaRankVo
	{
		//排行
		public int rank;
		//信息
		public OtherInfoVo info;
		//段位
		public int dan;
		//分数
		public int score;
	}

	#endregion

	#region 竞技场战报

	//竞技场战报
	public class ArenaRecordVo
	{
		//胜者
		public long winner;
		//是否为平局
		public bool isDraw;
		//视频id
		public string videoId;
		//开始时间
		public long time;
		//是否分享
		public bool isShare;
		//双方战报信息
		public List<ArenaPartVo> parts = new List<ArenaPartVo>();
	}
	//记录
	public class ArenaPartVo
	{
		//玩家信息
		public OtherInfoVo playerInfoVo;
		/// <summary>
		/// Dan id; UIJJCUtil turns it into the rank icon and name.
		/// </summary>
		public int dan;
		//出战卡牌列表
		public List<CardVo> oftenCardList;
		//该战报增加的分数
		public int score;
		//增加的积分
		public int addScore;
		//增加的金钱
		public int addMoney;
	}

	#endregion

	#region 37_5 领取每日奖励
	/// <summary>
	/// resultVo is passed to UIGetRewardMgr.ShowReward after a successful claim.
	/// </summary>
	public class GetDaliyRewardSVo : CommonResult
	{
		//返回数据
		public RewardResultVo resultVo;
	}
	#endregion

	#region 37_6	分享竞技场录像
	/// <summary>
	/// Id of the record video to share.
	/// </summary>
	public class ShareBattleVideoCVo
	{
		public string videoId;
	}
	/// <summary>
	/// The returned videoId is used to mark the matching record as shared.
	/// </summary>
	public class ShareBattleVideoSVo : CommonResult
	{
		public string videoId;
	}
	#endregion
}
