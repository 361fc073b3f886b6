/// <summary> 副本协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum ECopyCmd
{
    /// <summary>
    /// No member reaches 10000, so none here is a server push.
    /// </summary>
    GET_FUBEN_INFO = 1,
    ENTER_FUBEN = 2,
    FUBEN_SWEEP = 3,
    REFESH_BRANCH = 4,
    GET_STAR_REWARD = 5,
    BUY_FUBEN_COUNTS = 6,
    RESET_FUBEN = 7,
    BUY_SWEEP_COUPON = 8,
}
