//累计天数充
public class TotalChargeCfgHelper : BaseCfgHelper<TotalChargeCfgHelper, TotalChargeCfg>
{
    public TotalChargeCfgHelper()
    {
        AnalysisConfig(ConfigRule.TotalCharge);
    }

    /// <summary>
    /// Wraps the id by modulo Count, giving 0 to Count − 1: with 5 rows, id 7 reads key 2 and id 5
    /// reads key 0.
    /// </summary>
    public override TotalChargeCfg GetCfg(int id)
    {
        return base.GetCfg(id % cfgList.Count);
    }
}
