/// <summary> 星辉祝福协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum BlessCmd
{
    BLESS_ALTAR_INFO = 1,
    UPGRADE_ALTAR = 2,
    EXCHANGE_FRAGMENT = 3,
}
