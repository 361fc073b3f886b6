/// <summary>
/// Calls AnalysisConfig with the UnionSmelteCfg rule when the helper is constructed.
/// </summary>
public class UnionSmelteCfgHelper : BaseCfgHelper<UnionSmelteCfgHelper, UnionSmelteCfg>
{
    public UnionSmelteCfgHelper()
    {
        AnalysisConfig(ConfigRule.UnionSmelteCfg);
    }
}
