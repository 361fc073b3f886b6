/// <summary>
/// Parses the table named by ConfigRule.CookLevel in its constructor and adds no lookups.
/// </summary>
public class CookLevelCfgHelper : BaseCfgHelper<CookLevelCfgHelper, CookLevelCfg>
{
    public CookLevelCfgHelper()
    {
        AnalysisConfig(ConfigRule.CookLevel);
    }
}
