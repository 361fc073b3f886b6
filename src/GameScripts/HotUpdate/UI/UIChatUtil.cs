/*
 * Rate-limits sending to one message every three seconds through a shared timestamp, and toggles a
 * GameObject's active state. lastSendTime starts at DateTime.MinValue, so the first check passes.
 */
using System;
using UnityEngine;

public static class UIChatUtil
{
    /// <summary> 两次发言的最短间隔（秒） </summary>
    const int SendInterval = 3;

    static DateTime lastSendTime;

    public static bool CheckSend(DateTime now)
    {
        if ((now - lastSendTime).TotalSeconds < SendInterval)
        {
            UIDialog.Show("ui_chat_SendTooFast");
            return false;
        }
        // Only accepted sends reset the clock, so rejected attempts don't lengthen the wait.
        lastSendTime = now;
        return true;
    }

    public static void ContraryActive(this GameObject go)
    {
        go.SetActive(!go.activeSelf);
    }
}
