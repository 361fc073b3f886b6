/// <summary>
/// Parses the table named by ConfigRule.Machine in its constructor and adds no lookups.
/// </summary>
public class MachineCfgHelper : BaseCfgHelper<MachineCfgHelper, MachineCfg>
{
    public MachineCfgHelper()
    {
        AnalysisConfig(ConfigRule.Machine);
    }
}
