/// <summary>
/// Loads the recipe table at construction and adds two linear scans over all rows, one matching the
/// finished item id productioItemId and one the ingredient itemId; each returns the first matching
/// row.
/// </summary>
public class ProductionCfgHelper : BaseCfgHelper<ProductionCfgHelper, ProductionCfg>
{
    public ProductionCfgHelper()
    {
        AnalysisConfig(ConfigRule.Production);
    }
    /// <summary>
    /// 通过料理表的成品的物品ID找配置
    /// </summary>
    /// <param name="productioItemId"></param>
    /// <returns></returns>
    public ProductionCfg GetByproductioItemID(int productioItemId)
    {
        return GetAllCfg().Find(a=>a.productioItemId == productioItemId);
    }

    public ProductionCfg GeyByMaterialID(int id)
    {
        return GetAllCfg().Find(a=>a.itemId == id);
    }
}
