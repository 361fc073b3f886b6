/// <summary> 限时活动协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum ActivityCmd
{
    GET_ACTIIVITY_INFO = 1,
    GET_CHOUKA_INFO = 2,
    ACTIVITY_TREASURE = 3,
    GET_SCORE_REWARD = 4,
    GET_GIFT = 5,
    /// <summary>
    /// At or above BaseCmd.ECmdLoginRegStart, so it counts as a push.
    /// </summary>
    PUSH_ACTIIVITY_INFO = 10001,
}
