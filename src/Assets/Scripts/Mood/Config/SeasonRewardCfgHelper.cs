/// <summary>
/// Calls AnalysisConfig with the SeasonReward rule when the helper is constructed.
/// </summary>
public class SeasonRewardCfgHelper : BaseCfgHelper<SeasonRewardCfgHelper, SeasonRewardCfg>
{
    public SeasonRewardCfgHelper() 
    {
        AnalysisConfig(ConfigRule.SeasonReward);
    }

}
