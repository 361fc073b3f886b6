/*
 * Data shapes for ranked-arena messages, nested in UIJJCRankNetVo. Types ending in CVo are request
 * bodies and types ending in SVo are replies. Several replies extend CommonResult to carry a
 * result code. The other Vo types are the rows and records those messages contain. Every list
 * field starts as an empty list, so a newly built instance never holds a null list.
 */
using System.Collections.Generic;

public class UIJJCRankNetVo
{
    public class RankArenaInfoSvo
    {
        public int myRank;
        /// <summary>
        /// UIJJCRankingPanel.RefreshFightTimes shows this value.
        /// </summary>
        public int restBattleCount;
        public int buyCounts;
        /// <summary>
        /// UIJJCRankingPanel loads this list into its rank grid.
        /// </summary>
        public List<ArenaRoleVo> roleList = new List<ArenaRoleVo>();
        public List<RankArenaRecordVo> records = new List<RankArenaRecordVo>();
    }

    public class ArenaRoleVo
    {
        public int rank;
        public long playerId;
        public string playerName;
        public string icon;
        public string title;
        public int fight;
    }

    public class RankArenaRecordVo
    {
        public long winner;
        public bool isDraw;
        public string videoId;
        public long time;
        public bool isShare;
        public List<RankArenaPartVo> parts = new List<RankArenaPartVo>();
    }

    public class RankArenaPartVo
    {
        public OtherInfoVo playerInfoVo;
        public List<CardVo> oftenCardList = new List<CardVo>();
        public int changeRank;
    }

    public class GetRoleInfoCVo
    {
        public long playerId;
    }

    public class GetRoleInfoSVo : CommonResult
    {
        public OtherInfoVo infoVo;
    }

    public class FightRoleCVo
    {
        public int rank;
        public long playerId;
    }

    public class ArenaSweepCVo
    {
        public int rank;
        public long playerId;
    }

    public class GetRewardSVo : CommonResult
    {
        public RewardResultVo resultVo;
    }

    public class BuyBattleCountsSVo : CommonResult
    {
        public int currBattleCounts;
        public int currBuyCounts;
    }

    public class GetArenaRankSVo
    {
        public List<ArenaRoleVo> ranks = new List<ArenaRoleVo>();
    }

    public class ShareBattleVideoCVo
    {
        public string videoId;
    }
}
