/// <summary>
/// Loads rank rewards. GetCfgByRank returns the first row whose maxRank is at least the given rank,
/// or null.
/// </summary>
public class RankRewardCfgHelper : BaseCfgHelper<RankRewardCfgHelper, RankRewardCfg>
{
    public RankRewardCfgHelper() 
    {
        AnalysisConfig(ConfigRule.RankReward);
    }

    public RankRewardCfg GetCfgByRank(int rank)
    {
        return cfgList.Find(a => rank <= a.maxRank);
    }
}
