/// <summary>
/// Parses the table named by ConfigRule.TotalSignCfg in its constructor and adds no lookups.
/// </summary>
public class TotalSignCfgHelper : BaseCfgHelper<TotalSignCfgHelper, TotalSignCfg>
{
    public TotalSignCfgHelper()
    {
        AnalysisConfig(ConfigRule.TotalSignCfg);
    }
}
