/// <summary>
/// Calls AnalysisConfig with the MiningDrop rule when the helper is constructed.
/// </summary>
public class MiningDropCfgHelper : BaseCfgHelper<MiningDropCfgHelper, MiningDropCfg>
{
    public MiningDropCfgHelper()
    {
        AnalysisConfig(ConfigRule.MiningDrop);
    }
}
