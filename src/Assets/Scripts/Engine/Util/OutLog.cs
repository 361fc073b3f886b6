/*
 * Logging helpers over Unity's Debug. The Battle, BattleAction, BattleAi, BattleTime, Plot and
 * SkillPlay variants prefix a bracketed tag. Only LogError writes at error level; every other
 * method logs at info level.
 */
using UnityEngine;

/// <summary>
/// 日志输出，参数以空格连接
/// </summary>
public static class OutLog
{
    public static void Log(params object[] args)
    {
        Debug.Log(Join(args));
    }

    public static void LogError(params object[] args)
    {
        Debug.LogError(Join(args));
    }

    public static void BattleLog(params object[] args)
    {
        Debug.Log("[Battle] " + Join(args));
    }

    public static void BattleActionLog(params object[] args)
    {
        Debug.Log("[BattleAction] " + Join(args));
    }

    public static void BattleAiLog(params object[] args)
    {
        Debug.Log("[BattleAi] " + Join(args));
    }

    public static void BattleTimeLog(params object[] args)
    {
        Debug.Log("[BattleTime] " + Join(args));
    }

    public static void PlotLog(params object[] args)
    {
        Debug.Log("[Plot] " + Join(args));
    }

    public static void SkillPlayLog(params object[] args)
    {
        Debug.Log("[SkillPlay] " + Join(args));
    }

    static string Join(object[] args)
    {
        // A null args array, as when a single null is passed, prints "null" instead of failing.
        return args == null ? "null" : string.Join(" ", args);
    }
}
