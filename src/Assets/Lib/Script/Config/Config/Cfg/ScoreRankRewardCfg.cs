//积分排名奖励
public class ScoreRankRewardCfg : ICfg
{
    public int id;
    public int cardId;
    public int star;
    /// <summary>
    /// itemStr stays raw text because Init does nothing here. FubenTypeCfg, by contrast, turns its
    /// reward string into an item list in Init.
    /// </summary>
    public string itemStr;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class ScoreRankRewardCfgHelper : BaseCfgHelper<ScoreRankRewardCfgHelper, ScoreRankRewardCfg>
{
    public ScoreRankRewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.ScoreRankRewardCfg);
    }
}
