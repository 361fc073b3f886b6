/// <summary> 卡牌协议（请求），与 ECardCmd 同值；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum ENetCard
{
    CARD_LIST = 1,
    ADD_STAR_CARD = 2,
    ADVANCE_CARD = 3,
    Delete_CARD = 4,
    TRANSFER_CARD = 5,
    UPGRADE_CARD = 6,
    SKILL_UP = 7,
    SKILL_ADVANCE = 8,
    /// <summary>
    /// 9 has no ECardCmd name, and no member here is 10000 or above.
    /// </summary>
    COMPOSE = 9,
    BUY_SKILL_POINT = 10,
    UP_CRYSTAL = 11,
    DOWN_CRYSTAL = 12,
    EAT_FOOD = 13,
}
