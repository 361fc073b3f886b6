/// <summary>
/// One prayer option: what it costs and the guild and personal gains it gives.
/// </summary>
public class UnionPrayCfg:ICfg
{
    /// <summary>
    /// 祈祷id
    /// </summary>
    public int id;
    
    /// <summary>
    /// 消耗货币类型
    /// </summary>
    public MoneyType moneyType;

    /// <summary>
    /// 消耗货币值
    /// </summary>
    public int moneyValue;

    /// <summary>
    /// 祈祷获得的公会货币值
    /// </summary>
    public int addUnionMoney;

    /// <summary>
    /// 获得的公会荣耀值
    /// </summary>
    public int addHonor;

    /// <summary>
    /// 获得的自己荣耀值
    /// </summary>
    public int addMyHonor;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
      
    }
}
