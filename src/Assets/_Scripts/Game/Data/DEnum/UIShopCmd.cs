/// <summary> 商店协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum UIShopCmd
{
    /// <summary>
    /// All seven values stay below 10000, so none of these is a server push.
    /// </summary>
    BUY_ITEM = 1,
    GET_SHOP_INFO = 2,
    REFESH_SHOP = 3,
    OPEN_TREASURE = 4,
    BUY_VIP_GIFT = 5,
    GET_BUY_VIP_GIFT_RECORD = 6,
    DIMAOND_BUY_GOLD = 7,
}
