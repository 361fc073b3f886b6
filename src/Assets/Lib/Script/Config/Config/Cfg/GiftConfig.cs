//GM礼包
public class GiftConfig : ICfg
{
    public int id;
    public string giftName;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

/// <summary>
/// The constructor calls AnalysisConfig, so the gift rows are ready as soon as the helper is built.
/// </summary>
public class GiftConfigHelper : BaseCfgHelper<GiftConfigHelper, GiftConfig>
{
    public GiftConfigHelper()
    {
        AnalysisConfig(ConfigRule.GiftConfig);
    }
}
