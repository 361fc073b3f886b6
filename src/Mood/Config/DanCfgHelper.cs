/*
 * Loads dan rows and serves lookups by id: names, icons, and per-type lists that are built on
 * demand.
 */
using System.Collections.Generic;


public class DanCfgHelper : BaseCfgHelper<DanCfgHelper, DanCfg>
{

    /// <summary>
    /// GetDanType fills this cache; each type's list is computed once, and later calls return that
    /// same list instance.
    /// </summary>
    Dictionary<EDan, List<DanCfg>> danTypeCfg = new Dictionary<EDan, List<DanCfg>>();

    public DanCfgHelper() 
    {
        AnalysisConfig(ConfigRule.DanCfg);
    }

    public override DanCfg GetCfg(int key)
    {
        // Zero and negative ids fall back to the row with id 1.
        if (key <= 0)
        {
            return base.GetCfg(1);
        }
        return base.GetCfg(key);
    }

    public string GetDanName(int id)
    {
        DanCfg cfg = GetCfg(id);
        if (cfg == null)
        {
            return string.Empty;
        }
        return cfg.name;
    }

    public string GetDanIcon(int id)
    {
        DanCfg cfg = GetCfg(id);
        if (cfg == null)
        {
            // A missing row yields a fixed fallback icon name instead of an empty string.
            return "匹配对手阶位图标";
        }
        return cfg.icon;
    }

    public List<DanCfg> GetDanType(EDan type)
    {

        if (!danTypeCfg.ContainsKey(type))
        {
            danTypeCfg.Add(type,cfgList.FindAll(a => a.danType == type));
        }

        return danTypeCfg[type];
    }
}
