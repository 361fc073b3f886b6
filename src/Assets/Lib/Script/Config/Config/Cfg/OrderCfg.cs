/// <summary>
/// Purchase order row, keyed by id.
/// </summary>
public class OrderCfg : ICfg
{
    public int id;
    public int cost; //价格
    public int diamond; //直接获得钻石
    public int isdouble;
    public string icon;
    public string _title;
    public string _description;
    public string script; //ios 渠道接入订单 unity 渠道接入订单 appstore 渠道 iap 商品名称
    public string ios_id; //因为配笛钻石用的但进去的是约定好  rmb1 rmb6 rmb30 rmb45
    public string rewardId;

    /// <summary>
    /// Only isdouble == 1 counts as double; other values count as false.
    /// </summary>
    public bool IsDouble
    {
        get { return isdouble == 1; }
    }

    public string title
    {
        get { return Language.text(_title); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
