/// <summary> 神迹协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum MiracleCmd
{
    GET_MIRACLE_INFO = 1,
    UPDATE_INFO = 2,
    SERCH_BOSS = 3,
    KILL_BOSS = 4,
    REMOVE_CD = 5,
    /// <summary>
    /// Pushes are numbered from 10001 upward, apart from requests 1 to 5.
    /// </summary>
    PUSH_REST_NUM = 10001,
    PUSH_STATUS = 10002,
}
