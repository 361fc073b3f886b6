/// <summary>
/// 过关条件
/// </summary>
public enum EWinCondition
{
    /// <summary>
    /// KillAll is 0, so an unset win condition reads as kill all.
    /// </summary>
    KillAll = 0, //全杀
    KillSpecific = 1, // 杀死特定(其实就是 BOSS)
    ProtectAthanasy = 2, //保护
    ReachPoint = 3, //达到某点
    WeHaveALive = 4, // 己方有存活者
}
