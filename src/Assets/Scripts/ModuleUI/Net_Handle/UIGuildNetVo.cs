/*
 * Plain data classes for guild features, grouped by region, holding no logic apart from
 * GetBossInfoSVo.bossCfg. Every SVo class except the Push ones derives from CommonResult, while
 * the CVo classes, the Push classes and the shared Vo entry classes do not. List fields start as
 * empty lists, so an instance made with new has no null list until one is assigned.
 */
using System.Collections.Generic;

public class UIGuildNetVo
{
    public class AcceptApplyCVo
    {
        public long playerId;
        public bool accept;
    }

    public class AppplyUnionCVo
    {
        public int unionId;
    }

    public class CreateUnionCVo
    {
        public string unionName;
        public string unionIcon;
        public int type;
    }

    public class KickMeneberCVo
    {
        public long playerId;
    }

    public class NegotiableCVo
    {
        public long playerId;
    }

    public class SearchUnionCVo
    {
        public int unionId;
        public string unionName;
    }

    public class SetConditionCVo
    {
        public int type;
    }

    public class SetIconCVo
    {
        public string icon;
    }

    public class SetNoticeCVo
    {
        public string notice;
    }

    public class SetPositionCVo
    {
        public long playerId;
        /// <summary>
        /// The position is a plain int here, while the response classes carry the GuildPosition
        /// enum.
        /// </summary>
        public int position;
    }

    #region 英雄碎片捐赠
    public class AddRequestCVo
    {
        public int itemId;
        public int num;
    }

    public class GiveCVo
    {
        public long playerId;
        public int num;
    }
    #endregion

    #region 世界树
    public class FertilizationCVo
    {
        public int type;
    }
    #endregion

    #region 冶炼炉
    public class SmeltCVo
    {
        public int type;
    }
    #endregion

    #region 神殿
    public class UnionPrayCVo
    {
        public int prayId;
    }
    #endregion

    #region Boss
    public class CallBossCVo
    {
        public int bossId;
    }
    #endregion

    /// <summary>
    /// OtherInfoVo describes a player in apply lists, apply pushes, refusals, kicks, member entries
    /// and damage ranks.
    /// </summary>
    public class GetApplyListSVo : CommonResult
    {
        public List<OtherInfoVo> applyList = new List<OtherInfoVo>();
    }

    public class GetUnionInfoSVo : CommonResult
    {
        public int unionId;
        public int unionLv;
        public int honor;
        public string unionName;
        public string Notice;
        public int memenberNum;
        public int treeLevel;
        public int smelteLevel;
        public int templeLevel;
        public string unionIcon;
        public VerificationType applySet;
        public GuildPosition myPosition;
        public int giveCount;
        public int myHonor;
        public List<UnionMeneberVo> unionMenList = new List<UnionMeneberVo>();
    }

    public class GetUnionListSVo : CommonResult
    {
        public List<UnionVO> unionList = new List<UnionVO>();
    }

    public class PushApplySVo
    {
        public OtherInfoVo infoVo;
    }

    public class PushFefuseApplySVo
    {
        public OtherInfoVo refuseInfo;
        public GuildPosition position;
        public string unionName;
    }

    public class PushKickedSVo
    {
        public OtherInfoVo kickerInfo;
        public GuildPosition position;
    }

    public class SearchUnionSVo : CommonResult
    {
        public UnionVO unionVO;
    }

    /// <summary>
    /// One member entry, used in GetUnionInfoSVo.unionMenList and returned by
    /// SetPositionSVo.meneberVo.
    /// </summary>
    public class UnionMeneberVo
    {
        public OtherInfoVo infoVo;
        public int honor;
        public GuildPosition position;
    }

    /// <summary>
    /// Summary of one guild, used in GetUnionListSVo.unionList and SearchUnionSVo.unionVO.
    /// </summary>
    public class UnionVO
    {
        public int unionId;
        public string unionName;
        public int memenbers;
        public string unionIcon;
        public int unionLv;
        public int honor;
        public VerificationType applySet;
    }

    #region 英雄碎片捐赠
    /// <summary>
    /// MyRequestGiveSVo carries a single RequestGiveVo, RequestGiveListSVo carries a list of them
    /// and PushChangeRequestSVo carries one updated entry.
    /// </summary>
    public class MyRequestGiveSVo : CommonResult
    {
        public RequestGiveVo myGiveVo;
    }

    public class RequestGiveListSVo : CommonResult
    {
        public List<RequestGiveVo> requestList = new List<RequestGiveVo>();
    }

    /// <summary>
    /// UIGuildSureWantPanel looks up requestItem as an ItemCfg id and draws currNum on a bar scaled
    /// by WorldRule.guild_heroPiece_maxNum. It chooses between Confirm and Receive by comparing
    /// receiveNum with currNum.
    /// </summary>
    public class RequestGiveVo
    {
        public int requestItem;
        public int requestNum;
        public long endTime;
        public int currNum;
        public int receiveNum;
        public long requestPlayerId;
        public string playerName;
    }

    public class PushChangeRequestSVo
    {
        public RequestGiveVo requestGiveVo;
    }

    public class PushGiveRequestSVo
    {
        public long givePlayerId;
        public int num;
    }
    #endregion

    #region 军团事件
    /// <summary>
    /// time is a string here, unlike the long time fields used elsewhere in this class.
    /// </summary>
    public class UnionEventVo
    {
        public int noticeId;
        public string time;
        public List<string> _paramArr = new List<string>();
        public bool isRead;

    }
    public class GetEventListSVo : CommonResult
    {
        public List<UnionEventVo> events = new List<UnionEventVo>();
    }
    #endregion

    #region 军团升级
    public class PushLeaveUnionSVo
    {
        public long playerId;
    }

    public class SetPositionSVo : CommonResult
    {
        public UnionMeneberVo meneberVo;
    }

    public class AcceptApplySVo : CommonResult
    {
        public long playerId;
    }

    public class NegotiableSVo : CommonResult
    {
        public long playerId;
    }

    public class PushNewPositionSVo
    {
        public long playeId;
        public string playerName;
        public GuildPosition newPistion;
    }

    public class UpdateUnionLevelSVo : CommonResult
    {
        public int unionLevel;
        public int honor;
    }
    #endregion

    public class PickSVo : CommonResult
    {
        public RewardResultVo reward;
    }

    #region 世界树
    /// <summary>
    /// UIGuildTreeView reads these through UIGuildDataMgr.worldTree. currLevel selects the
    /// UnionTreeCfg and currMaturityPoint is measured against its needMature. watering grays Btn1,
    /// fertilizeNum is compared with the last FertilizeNumCfg id, and pick hides the reward button.
    /// </summary>
    public class WorldTreeSVo : CommonResult
    {
        public int currLevel;
        public int currMaturityPoint;
        public bool watering;
        public int fertilizeNum;
        public bool pick;
    }

    public class WorldTreeUpdateSVo : CommonResult
    {
        public int treeLevel;
        public int honor;
        public int TreeMaturityPoint;
    }
    public class FertilizationSVo : CommonResult
    {
        public int currMaturityPoint;
        public bool watering;
        public int fertilizeNum;
        public int honor;
        public int myHonor;
        public int type;
    }
    #endregion
    #region 冶炼炉
    /// <summary>
    /// UIGuildSmeltView reads these through smeltingInfo. furnaceLevel selects the UnionSmelteCfg
    /// and currFurnaceLaunchPoint is measured against needLaunch. isMineral grays Btn1, sparNum is
    /// compared with the last SparNumCfg id, and isCoin hides the reward button.
    /// </summary>
    public class SmeltingFurnaceSVo : CommonResult
    {
        public int furnaceLevel;
        public int currFurnaceLaunchPoint;
        public bool isMineral;
        public int sparNum;
        public bool isCoin;
    }

    public class SmeltSVo : CommonResult
    {
        public bool mineral;
        public int currFurnaceLaunchPoint;
        public int sparNum;
        public int honor;
        public int myHonor;
        public int type;
    }

    public class SmeltingFurnaceUpdateSVo : CommonResult
    {
        public int smelteLevel;
        public int honor;
        public int FurnaceLaunchPoint;
    }

    public class GetSmelteRewardSVo : CommonResult
    {
        public RewardResultVo reward;
    }
    #endregion
    #region 神殿
    public class UnionPraySVo : CommonResult
    {
        public int myHonor;
        public int unionHonor;
        public int prayId;
        /// <summary>
        /// A list of pray ids, in the same form as the hasPrayed list that the temple panel matches
        /// against UnionPrayCfg.id.
        /// </summary>
        public List<int> hasPrayed = new List<int>();
    }
    public class UpdateTempleLevelSVo : CommonResult
    {
        public int honor;
        public int templeLevel;
    }
    public class GetTempleInfoSvo: CommonResult
    {
        public List<int> hasPrayed = new List<int>();
    }
    #endregion
    #region Boss
    public class GetBossInfoSVo : CommonResult
    {
        public int currBossId;
        public int bossHP;
        public long leaveTime;
        public int maxBossHp;
        public int restCallCount;
        public long nextBattleBossTime;

        /// <summary>
        /// Not stored: each read looks up UnionBossCfg by the current currBossId, so the result
        /// follows later changes to that field.
        /// </summary>
        public UnionBossCfg bossCfg { get { return BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>.instance.GetCfg(currBossId); } }
    }

    public class CallBossSVo: CommonResult
    {
        public int bossId;
        public int unionHonor;
        public int restCallCount;
    }

    public class GetDamageRankSVo : CommonResult
    {
        public DamageRankVo lastDamage;
        public List<DamageRankVo> damageList = new List<DamageRankVo>();
        public int myRank;
        public int damage;
    }

    /// <summary>
    /// One ranking row, used for each entry of GetDamageRankSVo.damageList and for its lastDamage.
    /// </summary>
    public class DamageRankVo
    {
        public int rank;
        public int damage;
        public OtherInfoVo infoVo;
    }

    public class PushBossHpSVo
    {
        public int bossHp;
    }

    public class PushBossCloseSVo
    {
        public bool isWin;
    }

    /// <summary>
    /// Carries the same id, HP, leave-time and max-HP fields as GetBossInfoSVo, but no call counts
    /// and no config lookup.
    /// </summary>
    public class PushBossOpenSVo
    {
        public int bossId;
        public int bossHP;
        public long leaveTime;
        public int maxBossHp;
    }

    /// <summary>
    /// The field names differ from WorldTreeSVo: treeLevel and currTreeMaturityPoint here against
    /// currLevel and currMaturityPoint there.
    /// </summary>
    public class PushWorldTreeSVo
    {
        public int treeLevel;
        public int currTreeMaturityPoint;
        public int honor;
    }

    public class PushSmelteSVo
    {
        public int honor;
        public int furnaceLevel;
        public int currFurnaceLaunchPoint;
    }
    #endregion
}
