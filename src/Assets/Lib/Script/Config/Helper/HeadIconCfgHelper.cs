/// <summary>
/// Helper for head icon rows; its constructor calls AnalysisConfig with ConfigRule.HeadIcon.
/// </summary>
public class HeadIconCfgHelper : BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>
{
    public HeadIconCfgHelper()
    {
        AnalysisConfig(ConfigRule.HeadIcon);
    }
}
