/// <summary>
/// Helper for shop rows; its constructor calls AnalysisConfig with ConfigRule.Shop.
/// </summary>
public class ShopCfgHelper : BaseCfgHelper<ShopCfgHelper, ShopCfg>
{
    public ShopCfgHelper()
    {
        AnalysisConfig(ConfigRule.Shop);
    }
}
