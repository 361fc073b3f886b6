/*
 * Activity stage difficulty entries keyed by id, each linked to its type entry through the type
 * table. The helper loads the table on first access and lists the entries of one type.
 */
using System.Collections.Generic;

//活动副本难度
public class FubenCfg : ICfg
{
    public int id;
    public int type;
    public int openLv;

    public FubenTypeCfg TypeCfg
    {
        // Looked up on every read; returns null when the type table has no entry for this type.
        get { return BaseCfgHelper<FubenTypeCfgHelper, FubenTypeCfg>.instance.GetCfg(type); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class FubenCfgHelper : BaseCfgHelper<FubenCfgHelper, FubenCfg>
{
    public FubenCfgHelper()
    {
        AnalysisConfig(ConfigRule.FubenCfg);
    }

    public List<FubenCfg> GetCfgByType(int type)
    {
        return cfgList.FindAll(a => a.type == type);
    }
}
