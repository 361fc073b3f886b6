//副本星数宝箱
public class StarRewardCfg : ICfg
{
    public int id;
    public int needStar;
    public int reward;
    public int needStar2;
    public int reward2;

    /// <summary>
    /// Each read looks up the reward id in the reward table through the RewardCfgHelper singleton;
    /// the result is never cached.
    /// </summary>
    public RewardCfg RewardCfg
    {
        get { return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(reward); }
    }

    public RewardCfg RewardCfg2
    {
        // Same lookup for reward2, so the row carries two reward ids, each placed beside its own
        // star count field.
        get { return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(reward2); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class StarRewardCfgHelper : BaseCfgHelper<StarRewardCfgHelper, StarRewardCfg>
{
    public StarRewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.StarRewardCfg);
    }
}
