/// <summary>
/// Loads boss rows on construction. GetBossByLevel returns the first row whose lv matches, or null
/// if none does.
/// </summary>
public class BossCfgHelper : BaseCfgHelper<BossCfgHelper, BossCfg>
{
    public BossCfgHelper()
    {
        AnalysisConfig(ConfigRule.Boss);
    }

    public BossCfg GetBossByLevel(int level)
    {
        return cfgList.Find(a=>a.lv == level);
    }
}
