/// <summary>
/// Parses the table named by ConfigRule.Exchange in its constructor and adds no lookups.
/// </summary>
public class ExchangeCfgHelper : BaseCfgHelper<ExchangeCfgHelper, ExchangeCfg>
{
    public ExchangeCfgHelper()
    {
        AnalysisConfig(ConfigRule.Exchange);
    }
}
