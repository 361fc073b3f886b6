/// <summary>
/// GetCfg(deep, diggType) builds the composite "deep_diggType" key for a lookup. The int overload
/// ignores that key and instead searches cfgList by id, returning null when no row has that id.
/// </summary>
public class MiningSweepCfgHelper : BaseCfgHelper<MiningSweepCfgHelper, MiningSweepCfg>
{
    public MiningSweepCfgHelper()
    {
        AnalysisConfig(ConfigRule.MiningSweep);
    }

    public MiningSweepCfg GetCfg(int deep, int diggType)
    {
        return GetCfg(deep + "_" + diggType);
    }

    public override MiningSweepCfg GetCfg(int id)
    {
        return cfgList.Find(a => a.id == id);
    }
}
