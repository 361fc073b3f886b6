//兑换表
public class ExchangeCfg : ICfg
{

    public int id;
    //消耗道具
    public int sourceItemId;
    //数量
    public int sourceItemNum;
    //兑换道具
    public int targetItemId;
    //数量
    public int targetItemNum;
    //最大兑换数量
    public int maxExchangeNum;


    /// <summary>
    /// Rows are keyed by id as decimal text, so two rows sharing an id share one key.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
