//公告、事件文字
public class NoticeCfg : ICfg
{
    public int id;
    public string content;
    public int loopTime;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class NoticeCfgHelper : BaseCfgHelper<NoticeCfgHelper, NoticeCfg>
{
    /// <summary>
    /// Parsing runs in the constructor, so the notice rows exist as soon as the helper instance is
    /// created.
    /// </summary>
    public NoticeCfgHelper()
    {
        AnalysisConfig(ConfigRule.NoticeCfg);
    }
}
