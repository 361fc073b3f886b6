//公会功能开放等级
public class GuildModuleOpenCfg : ICfg
{
    public GuildModule id;
    public int unionLevel;

    public string GetKey()
    {
        // Uses the enum's numeric value, not its name, as the key text.
        return ((int)id).ToString();
    }

    public void Init()
    {
    }
}

public class GuildModuleOpenCfgHelper : BaseCfgHelper<GuildModuleOpenCfgHelper, GuildModuleOpenCfg>
{
    public GuildModuleOpenCfgHelper()
    {
        AnalysisConfig(ConfigRule.GuildModuleOpenCfg);
    }

    /// <summary>
    /// The module is cast to int so the lookup key has the same numeric form that GetKey produces.
    /// </summary>
    public int GetModuleOpenLevel(GuildModule module)
    {
        return GetCfg((int)module).unionLevel;
    }
}
