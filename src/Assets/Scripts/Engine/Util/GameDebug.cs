/*
 * Small wrappers over Unity's Debug logging for formatted, joined and exception output, plus a
 * check that only logs.
 */
using System;
using UnityEngine;

public static class GameDebug
{
    /// <summary>
    /// NONE：不输出
    /// </summary>
    public enum LogLevel
    {
        NONE,
        WARNING,
        ERROR
    }

    public static void LogWithFormat(LogLevel level, string format, params object[] args)
    {
        // NONE matches no case, so nothing is logged and string.Format is only run for WARNING and
        // ERROR.
        switch (level)
        {
            case LogLevel.WARNING:
                Debug.LogWarning(string.Format(format, args));
                break;
            case LogLevel.ERROR:
                Debug.LogError(string.Format(format, args));
                break;
        }
    }

    public static void LogError(params object[] args)
    {
        // Arguments are joined with single spaces, each converted through its ToString.
        Debug.LogError(string.Join(" ", args));
    }

    public static void LogException(Exception ex)
    {
        Debug.LogException(ex);
    }

    public static void Assert(bool condition, string message)
    {
        // Only logs. Execution continues when the condition is false.
        if (!condition)
        {
            Debug.LogError("Assert failed: " + message);
        }
    }
}
