/// <summary>
/// Helper for crit setting rows, which are keyed by multiple, not id.
/// </summary>
public class CritChanceSettingCfgHelper : BaseCfgHelper<CritChanceSettingCfgHelper, CritChanceSettingCfg>
{
    public CritChanceSettingCfgHelper()
    {
        AnalysisConfig(ConfigRule.CritChanceSetting);
    }
}
