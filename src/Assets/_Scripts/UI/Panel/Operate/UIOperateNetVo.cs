/*
 * Plain data classes for the operations-activity messages: month and extreme cards, cumulative and
 * festival rewards, redeem codes and the seven-day sign-in. Each nested class holds only public
 * fields. Classes ending in CVo carry ids or codes into a request, and classes ending in SVo hold
 * the returned state. Several SVo classes derive from CommonResult, so they carry that base's data
 * plus their reward lists.
 */
using System.Collections.Generic;
using battle;

/*
 * 运营活动证书
 */
public class UIOperateNetVo  {

    public class GetMECardCVo
    {
        public int getType;
    }

    public class CumulativeActivitysCVo
    {
        public int activityId;
    }

    public class FestivalActivitysCVo
    {
        public int activityId;
    }

    public class GetCumulativeRewardCVo
    {
        public int activityId;
        public int id;
    }

    public class GetFestivalativeRewardCVo
    {
        public int activityId;
        public int id;
    }

    public class GetRedeemCodeRewardCVo
    {
        public string code;//激活码
    }

    public class GetSevenativeRewardCVo
    {
        public int type;//活动领取
    }

    /// <summary>
    /// Pairs an activity id with its open flag; the festival and cumulative state objects each
    /// embed one.
    /// </summary>
    public class OpenInfoVo
    {
        public int activityId;
        public bool isOpen;
    }

    public class FestivalActivitysSVo
    {
        public int activityId;//类型
        /// <summary>
        /// Starts as an empty list, so it is never null unless a null is assigned to it.
        /// </summary>
        public List<int> buyActivityHasGeted = new List<int>();//已领取奖励id
        public UIOperateNetVo.OpenInfoVo openInfoVos;
    }

    public class GetFestivalativeRewardSVo : CommonResult
    {
        public List<int> buyActivityHasGeted = new List<int>();//已领取奖励id
    }

    public class BuyMECardSVo : CommonResult
    {
        public bool isBuyedMonthCard;//是否购买月卡
        public bool isBuyedExtremeCard;//是否购买终极卡
    }

    public class MECardActivitysSVo
    {
        public bool isBuyedMonthCard;//是否购买月卡
        public bool isBuyedExtremeCard;//是否购买终极卡
        public bool isMonthDayGeted;//今日是否领月卡
        public bool isExtremeDayGeted;//今日是否领终极卡
        public int currMonthGetedNum;//当前领取天数
        public int currExtremeGetedNum;//当前领取天数
    }


    public class CumulativeActivitysSVo
    {
        public int activityId;//类型
        public int currValue;//当前值
        /// <summary>
        /// Ids of rewards already claimed, empty by default.
        /// </summary>
        public List<int> hasGetRewardList = new List<int>();
        public UIOperateNetVo.OpenInfoVo openInfoVos;
    }

    public class GetCumulativeRewardSVo : CommonResult
    {
        public List<int> hasGetRewardList = new List<int>();//已领取奖励id
    }

    public class SevenActivitysSVo
    {
        public int currFinishDays;
        public bool isGetSevenReward;
        public List<int> hasNotGetReward = new List<int>();//未领取奖励id列表
    }

    /// <summary>
    /// Same two fields as OpenInfoVo, but as a standalone message rather than part of an activity's
    /// state.
    /// </summary>
    public class PushActivityStatusSVo
    {
        public int activityId;
        public bool isOpen;
    }
}
