/// <summary>
/// Parses the table named by ConfigRule.ServerFund in its constructor and adds no lookups.
/// </summary>
public class ServerFundCfgHelper : BaseCfgHelper<ServerFundCfgHelper, ServerFundCfg>
{
    public ServerFundCfgHelper()
    {
        AnalysisConfig(ConfigRule.ServerFund);
    }
}
