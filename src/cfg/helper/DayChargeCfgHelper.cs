//每日充值 
public class DayChargeCfgHelper : BaseCfgHelper<DayChargeCfgHelper, DayChargeCfg>
{
    public DayChargeCfgHelper()
    {
        AnalysisConfig(ConfigRule.DayCharge);
    }
    /// <summary>
    /// Wraps any id into 1 to Count: with 7 rows, id 8 reads key 1 and id 0 reads key 7.
    /// </summary>
    public override DayChargeCfg GetCfg(int id)
    {
      return base.GetCfg((id - 1 + cfgList.Count) % cfgList.Count + 1);
    }
}
