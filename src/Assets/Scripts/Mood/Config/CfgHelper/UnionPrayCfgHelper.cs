/// <summary>
/// Calls AnalysisConfig with the UnionPrayCfg rule when the helper is constructed.
/// </summary>
public class UnionPrayCfgHelper : BaseCfgHelper<UnionPrayCfgHelper, UnionPrayCfg>
{

    public UnionPrayCfgHelper()
    {
        AnalysisConfig(ConfigRule.UnionPrayCfg);
    }
}
