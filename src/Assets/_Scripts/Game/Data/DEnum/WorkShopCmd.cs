/// <summary> 工坊协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum WorkShopCmd
{
    GET_INFO = 1,
    GET_FRIEND_WORKSHOP = 2,
    PRODUCTION = 3,
    ACCELERATE = 4,
    PICKUP = 5,
    BUY_ACCELERATE_ITEM = 6,
    MAKE_FOOD = 7,
    GET_RECORD_LIST = 8,
    /// <summary>
    /// The only value at or above 10000, so the one server-pushed message in this set.
    /// </summary>
    PUSH_MACHINE_INFO = 10001,
}
