/// <summary>
/// Helper for order rows; its constructor calls AnalysisConfig with ConfigRule.Order.
/// </summary>
public class OrderCfgHelper : BaseCfgHelper<OrderCfgHelper, OrderCfg>
{
    public OrderCfgHelper()
    {
        AnalysisConfig(ConfigRule.Order);
    }
}
