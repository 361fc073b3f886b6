/// <summary> 卡牌协议（返回），与 ENetCard 同值；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum ECardCmd
{
    GET_CARD = 1,
    ADD_STAR_CARD = 2,
    ADVANCE_CARD = 3,
    DELETE_CARD = 4,
    CARD_TRANSFER = 5,
    UPGRADE_CARD = 6,
    SKILL_UPGRADE = 7,
    SKILL_ADANCE = 8,
    /// <summary>
    /// Value 9 is skipped; ENetCard uses 9 for COMPOSE.
    /// </summary>
    BUY_SKILL_POINT = 10,
    UP_CRSTALDATA = 11,
    DOWN_CRSTALDATA = 12,
    EAT_FOOD = 13,
    /// <summary>
    /// ADD_CARD and SYN_CARDINFO have no ENetCard counterpart, as ENetCard has no push values.
    /// </summary>
    ADD_CARD = 10001,
    SYN_CARDINFO = 10002,
}
