using System.Collections.Generic;

/// <summary>
/// 活动相关
/// </summary>
public class UIActivityNetVo
{
    public class ActivityTreasureCVo
    {
        public int treasureType;
    }

    /// <summary>
    /// 活动夺宝信息-返回值
    /// </summary>
    public class ActivityTreasureSVo : UIShopNetVo.OpenTreasureSVo
    {
        /// <summary>
        /// Starts as an empty list, so a freshly built instance never holds a null ranking.
        /// </summary>
        public List<UIActivityScoreRankVo> rands = new List<UIActivityScoreRankVo>();
        public int myRank;
        public int myScore;
    }

    /// <summary>
    /// 活动-领取积分奖励
    /// </summary>
    public class GetScoreRewardCVo
    {
        public int scoreRewardId;
    }

    /// <summary>
    /// 活动-领取积分奖励-返回值
    /// </summary>
    public class GetScoreRewardSVo : CommonResult
    {
        /// <summary>
        /// Carries the requested scoreRewardId together with the CommonResult outcome.
        /// </summary>
        public int scoreRewardId;
    }

    /// <summary>
    /// 活动信息-返回值
    /// </summary>
    public class ActivityInfoSvo
    {
        /// <summary>
        /// 当前随机活动的id
        /// </summary>
        public int currRandomActivityId;
        /// <summary>
        /// 1.有活动：距活动结束时间
        /// 2.无活动：距下個活动开启时间
        /// </summary>
        public long remainingTime;
        public bool isGetReward;
        /// <summary>
        /// 当前活动是否开放
        /// </summary>
        public bool randomActivityOpen;
    }

    /// <summary>
    /// 限时活动-返回值
    /// </summary>
    public class LimitTimeActivitySVo
    {
        public List<UIActivityScoreRankVo> rands = new List<UIActivityScoreRankVo>();
        /// <summary>
        /// Reward ids are plain ints. Like the ranking, the list starts empty rather than null.
        /// </summary>
        public List<int> getedScoreRewards = new List<int>();
        public int myScore;
        public int myRank;
        public bool isGetRankReward;
        public long startTime;//排行榜开始时间
        public long endTime;//排行榜结束时间
    }

    /// <summary>
    /// 随机活动-返回-值
    /// </summary>
    public class RandomActivityInfoSvo
    {
        /// <summary>
        /// 当前活动id
        /// </summary>
        public int currRandomActivityId;
        /// <summary>
        /// 当前活动进度档次ID
        /// </summary>
        public int currRandomActivityRewardId;
        /// <summary>
        /// 1.有活动：距活动结束时间
        /// 2.无活动：距下個活动开启时间
        /// </summary>
        public long remainingTime;
        /// <summary>
        /// 是否已经领取所有进度的奖励
        /// </summary>
        public bool isGetReward;
        /// <summary>
        /// 当前活动是否开放
        /// </summary>
        public bool randomActivityOpen;
    }


    /// <summary>
    /// 领取限时礼包礼包
    /// </summary>
    public class GetGiftCVo
    {
        /// <summary>
        /// Several gifts can be claimed in one request. The GM gift panel sends either one id or
        /// every configured id.
        /// </summary>
        public List<int> giftIds = new List<int>();
    }
}
