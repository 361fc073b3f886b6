/// <summary> 组队副本协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum TeamCopyCmd
{
    CREATE_TEAM = 1,
    JOIN_TEAM = 2,
    EXIT_TEAM = 3,
    READY = 4,
    CHANGE_CARD = 5,
    CANCEL_READY = 6,
    FIGHT = 7,
    INVITATION = 8,
    KICK = 9,
    BUY_COUPON = 10,
    /// <summary>
    /// Pushes 10001 to 10006 and requests 1 to 10 each run in order without gaps.
    /// </summary>
    PUSH_JOIN = 10001,
    PUSH_EXIT = 10002,
    PUSH_DESTOY = 10003,
    PUSH_MEMBERINFO = 10004,
    PUSH_START_FIGHT = 10005,
    PUSH_TICKED = 10006,
}
