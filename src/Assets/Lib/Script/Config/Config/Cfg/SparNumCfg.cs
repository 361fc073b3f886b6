//公会熔炼次数
public class SparNumCfg : ICfg
{
    public int id;
    public int needDiamond;
    public int getHonor;
    public int getContribution;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class SparNumCfgHelper : BaseCfgHelper<SparNumCfgHelper, SparNumCfg>
{
    public SparNumCfgHelper()
    {
        AnalysisConfig(ConfigRule.SparNumCfg);
    }

    /// <summary>
    /// Returns the final row in table order. On an empty table the index is -1, and the List
    /// indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public SparNumCfg GetLast()
    {
        return cfgList[cfgList.Count - 1];
    }
}
