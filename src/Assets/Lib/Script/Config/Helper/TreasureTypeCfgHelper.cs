/*
 * Helper for recruitment pools; GetCfgByType returns a new list of the rows with that siteType,
 * empty when none match.
 */
using System.Collections.Generic;

public class TreasureTypeCfgHelper : BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>
{
    public TreasureTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.TreasureType);
    }

    public List<TreasureTypeCfg> GetCfgByType(SiteType st)
    {
        return cfgList.FindAll(a => a.siteType == st);
    }
}
