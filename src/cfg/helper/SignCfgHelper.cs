/// <summary>
/// Loads the sign-in table and caches its row count in configLength at construction.
/// </summary>
public class SignCfgHelper : BaseCfgHelper<SignCfgHelper, SignCfg>
{
    public int configLength;

    public SignCfgHelper()
    {
        AnalysisConfig(ConfigRule.SignCfg);
        configLength = GetAllCfg().Count;
    }
}
