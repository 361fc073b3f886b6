using System;

/// <summary>
/// 时间工具：服务器时间为TimerManager.serviceTime（1970年起的毫秒数）
/// </summary>
public static class TimerUtils
{
    public static DateTime ToDateTime(long ms)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime;
    }

    public static DateTime GetServerTime()
    {
        return ToDateTime(TimerManager.serviceTime);
    }

    public static string GetServerTimeString()
    {
        return GetServerTime().ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 星期几，周一为1，周日为7
    /// </summary>
    public static int GetServerDayOfWeek()
    {
        DayOfWeek day = GetServerTime().DayOfWeek;
        return day == DayOfWeek.Sunday ? 7 : (int)day;
    }

    /// <summary>
    /// 本机当前时间，日志用
    /// </summary>
    public static string GetNowTimer()
    {
        return DateTime.Now.ToString("HH:mm:ss.fff");
    }

    /// <summary>
    /// 距结束时间（毫秒）还剩的秒数
    /// </summary>
    public static int timeDifferenceInt(long endTime)
    {
        return (int)((endTime - TimerManager.serviceTime) / 1000);
    }

    public static string timeDifference(long endTime)
    {
        return timeDifferenceInt(endTime).ToString();
    }

    /// <summary>
    /// 秒数 -> "时:分:秒"
    /// </summary>
    public static string toTimeString(long seconds)
    {
        if (seconds < 0) seconds = 0;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// 秒数 -> "分:秒"
    /// </summary>
    public static string ToTimeStringMS(float seconds)
    {
        int s = Math.Max(0, (int)seconds);
        return string.Format("{0:D2}:{1:D2}", s / 60, s % 60);
    }
}
