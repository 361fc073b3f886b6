///VIP礼包 helper
public class VIPGiftCfgHelper : BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>
{
    /// <summary>
    /// Parses the VIP gift table named by ConfigRule.VIPGift at construction.
    /// </summary>
    public VIPGiftCfgHelper()
    {
        AnalysisConfig(ConfigRule.VIPGift);
    }
}
