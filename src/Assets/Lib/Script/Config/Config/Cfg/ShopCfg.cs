/// <summary>商店配置</summary>
public class ShopCfg : ICfg
{
    public int id;
    public int itemId; //道具ID
    public int number; //数量
    public ShopType pos; //类型
    public int weight; //刷新概率权重, 数字代表出现概率
    public MoneyType moneyType; //消耗货币类型
    public int moneyNum; //消耗货币数量
    public string condition;


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
