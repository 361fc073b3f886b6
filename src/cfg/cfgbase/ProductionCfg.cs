//食谱
public class ProductionCfg : ICfg
{
  public int id;
  public int itemId;
  public int productionTime;
  ///料理表的成品的物品ID
  public int productioItemId;

  public int productioItemNum;

    /// <summary>
    /// Keyed by id only; ProductionCfgHelper finds rows by itemId or productioItemId through full
    /// scans.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
