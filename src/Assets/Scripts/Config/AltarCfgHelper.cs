/// <summary>
/// Holds one altar row of required level, VIP and gold, plus productivity and fragment values,
/// keyed by its id; AltarCfgHelper's constructor loads the altar table through AnalysisConfig.
/// </summary>
public class AltarCfg : ICfg
{
    public int id;

    public int needLevel;

    public int needVip;

    public int needGold;

    public int productivity;

    public int fragment;

    #region ICfg members

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }

    #endregion
}

public class AltarCfgHelper : BaseCfgHelper<AltarCfgHelper, AltarCfg>
{
    public AltarCfgHelper()
    {
        AnalysisConfig(ConfigRule.Altar);
    }
}
