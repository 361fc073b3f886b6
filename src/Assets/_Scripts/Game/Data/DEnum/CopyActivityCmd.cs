/// <summary> 活动副本协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum CopyActivityCmd
{
    ACTIVITY_FUBEN_INFO = 1,
    BATTLE_FUBEN = 2,
    BUY_FUBEN_COUNTS = 3,
    PUSH_PASS_FUBEN = 10001,
}
