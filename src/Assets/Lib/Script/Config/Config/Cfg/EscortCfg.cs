//三国速递
public class EscortCfg : ICfg
{
    public int id;
    public EscortType type;
    public string carName;
    public int finishTime;
    public int itemId;
    public int itemNum;
    public int needDiamond;

    public string CarName
    {
        // Reads the carName language key through Language.text on every access.
        get { return Language.text(carName); }
    }

    public string GetKey()
    {
        // The string form of id is the lookup key.
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class EscortCfgHelper : BaseCfgHelper<EscortCfgHelper, EscortCfg>
{
    public EscortCfgHelper()
    {
        // Runs when instance is first read.
        AnalysisConfig(ConfigRule.EscortCfg);
    }
}
