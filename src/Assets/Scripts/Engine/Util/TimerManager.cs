/*
 * Holds the static list of IAnimatable timers and the server time value, replacing the list on
 * every add or remove.
 */
using System.Collections.Generic;

/// <summary>
/// 按真实时间推进的定时器；timerList里的定时器由Engine每帧推进
/// </summary>
public class TimerManager : TimerBaseManager<TimerManager>
{
    /// <summary>
    /// 服务器时间（毫秒）
    /// </summary>
    public static long serviceTime;

    /// <summary>
    /// 增删时换成新列表，遍历中的旧列表不受影响
    /// </summary>
    public static List<IAnimatable> timerList = new List<IAnimatable>();

    internal static void AddTimer(IAnimatable timer)
    {
        // Adding the same timer twice puts it in the list twice.
        timerList = new List<IAnimatable>(timerList) { timer };
    }

    public static void RemoveTimer(IAnimatable timer)
    {
        List<IAnimatable> list = new List<IAnimatable>(timerList);
        // Removes only the first occurrence. A timer that is not in the list still causes an
        // unchanged copy to be swapped in.
        list.Remove(timer);
        timerList = list;
    }
}
