using UnityEngine;

/// <summary>
/// FubenType starts at 1, so default(FubenType) is 0 and matches no member.
/// </summary>
public enum FubenType
{
    /// <summary>
    /// 悬赏
    /// </summary>
    OfferReward = 1,
    /// <summary>
    /// 训练
    /// </summary>
    Train = 2,
    /// <summary>
    /// 学院
    /// </summary>
    Institute = 3,
}
