/// <summary>
/// Loads guild tree rows. GetCfg maps key 0 to 1, so level 0 reads the row keyed 1.
/// </summary>
public class UnionTreeCfgHelper : BaseCfgHelper<UnionTreeCfgHelper, UnionTreeCfg>
{
    public UnionTreeCfgHelper()
    {
        AnalysisConfig(ConfigRule.GuildTreeCfg);
    }

    public override UnionTreeCfg GetCfg(int key)
    {
        if(key == 0)
        {
            key = key + 1;
        }
         return base.GetCfg(key);
    }
}
