/*
 * Message shapes for activity dungeons. Two client requests: buy extra attempts for a dungeon
 * type, and enter a level. Three server payloads: per-type bought and remaining counts, a buy
 * result built on CommonResult, and a clear notice with the new remaining count.
 */
using System. Collections. Generic;

/// <summary>
/// 精英副本的网络消息类
/// </summary>
public class CopyActivityNetVo
{
    /// <summary>
    /// 购买副本次数数据
    /// </summary>
    public class BuyActivityFubenCVo
    {
        public int bigFubenType;

    }

    /// <summary>
    /// 请求进入副本
    /// </summary>
    public class EnterActivityFuBenCVo
    {
        public int levelId;

    }

    /// <summary>
    /// 推送活动副本信息（购买次数和剩余挑战次数）
    /// </summary>
    public class ActivityFubenInfoSVo
    {
        /// <summary>
        /// Parallel lists with one entry per dungeon type; UICopyActivityPanel reads remaining
        /// counts at index (int)type - 1, so a type with value 1 uses element 0.
        /// </summary>
        public List<int> buyedFubenCounts = new List<int>();
        public List<int> currRestCounts = new List<int>();

    }

    /// <summary>
    /// 购买回调
    /// </summary>
    public class BuyActivityFubenSVo : CommonResult
    {
        public int biyFubenType;
        public int currRestCounts;
        public int buyedFubenCounts;

    }

    /// <summary>
    /// 副本通关回调
    /// </summary>
    public class PushPassFubenSVo
    {
        public int fubenId;
        public int biyType;
        public int currRestCounts;

    }
}
