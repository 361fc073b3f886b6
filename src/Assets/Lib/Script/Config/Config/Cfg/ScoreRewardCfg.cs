//积分奖励
public class ScoreRewardCfg : ICfg
{
    public int id;
    public int needScore;
    public int rewardId;

    /// <summary>
    /// Nothing is cached. Each read looks rewardId up again in the reward table through the
    /// RewardCfgHelper singleton.
    /// </summary>
    public RewardCfg reward
    {
        get { return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(rewardId); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class ScoreRewardCfgHelper : BaseCfgHelper<ScoreRewardCfgHelper, ScoreRewardCfg>
{
    public ScoreRewardCfgHelper()
    {
        // Parsed in the constructor.
        AnalysisConfig(ConfigRule.ScoreRewardCfg);
    }
}
