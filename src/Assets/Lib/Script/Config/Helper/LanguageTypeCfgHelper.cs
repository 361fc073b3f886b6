/// <summary>
/// Helper for language rows, keyed by the integer value of the language enum.
/// </summary>
public class LanguageTypeCfgHelper : BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>
{
    public LanguageTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.LanguageTypeCfg);
    }
}
