/*
 * Holds one row of the activity dungeon table and a helper that loads and filters that table. Text
 * fields store language keys, and the matching properties pass them through Language.text each
 * time they are read. Init turns the raw reward string into the Reward item list, so Reward stays
 * unset until Init has run. The helper parses its table in its constructor.
 */
using System.Collections.Generic;

public enum TransferType
{
    none,
    notTransfer,
    transfer
}

//活动副本
public class FubenTypeCfg : ICfg
{
    public int id;
    public FubenType bigType;
    public string bigTypeName;
    public string fubenName;
    public string Icon;
    public List<int> openTime;
    public string openTips;
    public string limitTips;
    public int needTicket;
    public string reward;
    public List<ItemData> Reward;
    public List<ECareerType> careerlimit;
    public List<EElementType> attributelimit;
    public List<ESex> sexlimit;
    public TransferType transfer;

    public string BigTypeName
    {
        get { return Language.text(bigTypeName); }
    }

    public string FubenName
    {
        get { return Language.text(fubenName); }
    }

    public string OpenTips
    {
        get { return Language.text(openTips); }
    }

    public string LimitTips
    {
        get { return Language.text(limitTips); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        Reward = ItemDataUtil.ToItemList(reward);
    }
}

public class FubenTypeCfgHelper : BaseCfgHelper<FubenTypeCfgHelper, FubenTypeCfg>
{
    public FubenTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.FubenTypeCfg);
    }

    /// <summary>
    /// Scans every loaded row. When no row has this big type, the result is an empty list rather
    /// than null.
    /// </summary>
    public List<FubenTypeCfg> GetCfgByType(FubenType type)
    {
        return cfgList.FindAll(a => a.bigType == type);
    }
}
