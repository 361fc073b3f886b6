/// <summary> 签到与首充协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum QiandaoCmd
{
    /// <summary>
    /// All six codes are below 10000; none is a server push.
    /// </summary>
    QIANDAO_INFO = 1,
    QIANDAO = 2,
    BUQIAN = 3,
    GET_FRIST_CHARGE_REWARD = 4,
    FRIST_CHARGE_STATUS = 5,
    GET_LEIJI_REWARD = 6,
}
