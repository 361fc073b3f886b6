/// <summary> 福利协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum WelfareCmd
{
    /// <summary>
    /// Values 1 through 10 run without gaps, and all stay below 10000, so none of these is a server
    /// push.
    /// </summary>
    GET_INFO = 1,
    GET_CHARGE_REWARD = 2,
    GET_CUMULATIVECHARGE_REWARD = 3,
    GET_EXCHANGE_INFO = 4,
    EXCHANGE = 5,
    refresh_exchange = 6,
    BUY_FUND = 7,
    GET_FUND_INFO = 8,
    GET_PERSON_FUND_REWARD = 9,
    GET_SERVER_FUND_REWARD = 10,
}
