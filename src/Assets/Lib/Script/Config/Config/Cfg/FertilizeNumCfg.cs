//公会神树施肥次数
public class FertilizeNumCfg : ICfg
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

public class FertilizeNumCfgHelper : BaseCfgHelper<FertilizeNumCfgHelper, FertilizeNumCfg>
{
    public FertilizeNumCfgHelper()
    {
        // Runs when instance is first read.
        AnalysisConfig(ConfigRule.FertilizeNumCfg);
    }

    public FertilizeNumCfg GetLast()
    {
        // Returns the entry in the last list position; on an empty table the index is -1 and the
        // list throws.
        return cfgList[cfgList.Count - 1];
    }
}
