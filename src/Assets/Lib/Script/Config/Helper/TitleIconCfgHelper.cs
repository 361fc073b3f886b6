/// <summary>
/// Helper for title rows; its constructor calls AnalysisConfig with ConfigRule.TitleIcon.
/// </summary>
public class TitleIconCfgHelper : BaseCfgHelper<TitleIconCfgHelper, TitleIconCfg>
{
    public TitleIconCfgHelper()
    {
        AnalysisConfig(ConfigRule.TitleIcon);
    }
}
