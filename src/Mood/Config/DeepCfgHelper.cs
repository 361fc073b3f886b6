/// <summary>
/// Calls AnalysisConfig with the Deep rule when the helper is constructed.
/// </summary>
public class DeepCfgHelper : BaseCfgHelper<DeepCfgHelper, DeepCfg>
{
    public DeepCfgHelper() 
    {
        AnalysisConfig(ConfigRule.Deep);
    }
}
