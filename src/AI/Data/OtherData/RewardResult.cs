/*
 * Carries the result of a reward grant: the reward ID, the items received and the cards drawn. The
 * matching reward config is looked up on demand from the reward config helper.
 */
using System.Collections.Generic;

public class RewardResultVo
{
    /// <summary>
    /// 奖励ID
    /// </summary>
    public int rewardId;
    /// <summary>
    ///  获得的道具
    /// </summary>
    public List<RewardItemVo> items;
    /// <summary>
    /// 抽到的卡牌
    /// </summary>
    public List<RewardCardVo> cards;

    /// <summary>
    /// Both lists are created here, so a default-constructed result has empty lists rather than
    /// null. Code that only adds to or reads them needs no null check.
    /// </summary>
    public RewardResultVo()
    {
        items = new List<RewardItemVo>();
        cards = new List<RewardCardVo>();
    }

    /// <summary>
    /// Looks the config up again on every read. If the helper has no entry for rewardId, a fresh
    /// empty RewardCfg is returned, so callers never receive null.
    /// </summary>
    public RewardCfg rewardCfg
    {
        get { return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(rewardId) ?? new RewardCfg(); }
    }
}

public class RewardItemVo
{
    public int itemId;
    public int num;

    public RewardItemVo() { }
    /// <summary>
    /// Shortcut for building one item line, for example new RewardItemVo(1001, 5) for five of item
    /// 1001. The parameterless constructor leaves both fields at zero.
    /// </summary>
    public RewardItemVo(int itemId, int num)
    {
        this.itemId = itemId;
        this.num = num;
    }
}


public class RewardCardVo
{
    /// <summary>
    /// 卡牌id
    /// </summary>
    public int cardBaseId;
    /// <summary>
    /// 星级
    /// </summary>
    public int star;
}
