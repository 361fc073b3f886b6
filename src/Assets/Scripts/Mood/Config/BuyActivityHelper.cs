/// <summary>
/// Calls AnalysisConfig with the BuyActivity rule when the helper is constructed.
/// </summary>
public class BuyActivityCfgHelper : BaseCfgHelper<BuyActivityCfgHelper, BuyActivityCfg>
{
    public BuyActivityCfgHelper()
    {
        AnalysisConfig(ConfigRule.BuyActivity);
    }
}
