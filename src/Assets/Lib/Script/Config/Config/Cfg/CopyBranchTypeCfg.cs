//支线阶数
public class CopyBranchTypeCfg : ICfg
{
    public int evolve;
    public string _evolveName;

    public string evolveName
    {
        get { return Language.text(_evolveName); }
    }

    public string GetKey()
    {
        // Entries are keyed by evolve, so GetCfg with an evolve value finds that step's name.
        return evolve.ToString();
    }

    public void Init()
    {
    }
}

public class CopyBranchTypeCfgHelper : BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>
{
    public CopyBranchTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.CopyBranchTypeCfg);
    }

    public CopyBranchTypeCfg GetFirst()
    {
        // Returns the first entry in file order; on an empty table the list indexer throws.
        return cfgList[0];
    }
}
