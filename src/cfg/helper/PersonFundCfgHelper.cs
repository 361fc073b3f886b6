//个人基金
public class PersonFundCfgHelper : BaseCfgHelper<PersonFundCfgHelper, PersonFundCfg>
{
    /// <summary>
    /// Parses the personal fund table named by ConfigRule.PersonFund when constructed.
    /// </summary>
    public PersonFundCfgHelper()
    {
        AnalysisConfig(ConfigRule.PersonFund);
    }
}
