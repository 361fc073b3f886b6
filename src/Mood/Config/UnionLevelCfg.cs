/// <summary>
/// Holds guild level rows keyed by level, each with the honor it needs and its member cap, plus a
/// helper whose GetCfg treats level 0 as 1.
/// </summary>
public class UnionLevelCfg : ICfg
{
    public int id;

    public int needHonor;

    public int maxMeneber;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
      
    }
}

public class UnionLevelCfgHelper : BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>
{
    public UnionLevelCfgHelper()
    {
        AnalysisConfig(ConfigRule.GuildCfg);
    }

    public override UnionLevelCfg GetCfg(int level)
    {
        // Level 0 reads the row keyed 1; negative levels pass through unchanged.
        if (level == 0)
        {
            level = 1;
        }
        return base.GetCfg(level);
    }
}
