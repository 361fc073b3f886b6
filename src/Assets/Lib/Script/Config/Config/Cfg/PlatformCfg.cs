/// <summary>
/// Platform row, keyed by id as decimal text.
/// </summary>
public class PlatformCfg : ICfg
{
    public int id;
    public string name;
    public string url;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class PlatformCfgHelper : BaseCfgHelper<PlatformCfgHelper, PlatformCfg>
{
    public PlatformCfgHelper()
    {
    }
}
