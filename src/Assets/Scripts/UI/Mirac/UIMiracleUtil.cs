/*
 * Builds the text for the miracle event's countdowns from server time and the three start and end
 * hours in WorldRule.
 */
using System;
using battle;
using UnityEngine;

public class UIMiracleUtil
{
    public static string GetSecondText(long sec)
    {
        return string.Format("{0}s", sec);
    }

    internal static string GetCountDown()
    {
        var time = TimerUtils.GetServerTime();
        DateTime nextTime;
        // Chooses the first end hour not yet reached today. For example, with end hours 12, 18 and
        // 24, a time of 19:30 goes to the midnight branch and gives "4:30:0".
        if (time.Hour < WorldRule.miracle_end_time1)
        {
            nextTime = new DateTime(time.Year, time.Month, time.Day, WorldRule.miracle_end_time1, 0, 0);
        }
        else if (time.Hour >= WorldRule.miracle_end_time1 && time.Hour < WorldRule.miracle_end_time2)
        {
            nextTime = new DateTime(time.Year, time.Month, time.Day, WorldRule.miracle_end_time2, 0, 0);
        }
        else if (WorldRule.miracle_end_time3 == 24)
        {
            // DateTime cannot take hour 24, so an end hour of 24 becomes the next day's midnight.
            nextTime = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0);
            nextTime = nextTime.AddDays(1);
        }
        else
        {
            nextTime = new DateTime(time.Year, time.Month, time.Day, WorldRule.miracle_end_time3, 0, 0);
        }
        var timeSpan = nextTime - time;
        // The fields are not zero-padded, and only the Hours component is shown.
        return string.Format("{0}:{1}:{2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }

    internal static string GetNextOpenString()
    {
        var nextTime = GetNextOpenTime();
        return string.Format("{0}:00", nextTime);
    }

    internal static string GetNumbers(int nowNum, int maxBoss)
    {
        return TextUtil.GetProgressText(nowNum, maxBoss, false);
    }

    internal static int GetNextOpenTime()
    {
        var time = TimerUtils.GetServerTime();
        int nextTime;
        // Before the first start or at or after the third, the next opening is the first start
        // hour. For example, with starts 10, 14 and 20, 15:00 returns 20 and 21:00 returns 10.
        if (time.Hour < WorldRule.miracle_start_time1 || time.Hour >= WorldRule.miracle_start_time3)
        {
            nextTime = WorldRule.miracle_start_time1;
        }
        else if (time.Hour < WorldRule.miracle_start_time2 && time.Hour >= WorldRule.miracle_start_time1)
        {
            nextTime = WorldRule.miracle_start_time2;
        }
        else
        {
            nextTime = WorldRule.miracle_start_time3;
        }
        return nextTime;
    }

    internal static DateTime GetNextOpenDateTime()
    {
        var time = TimerUtils.GetServerTime();
        var nextTime = GetNextOpenTime();
        var nextDateTime = new DateTime(time.Year, time.Month, time.Day, nextTime, 0, 0);
        // From the third start hour on, GetNextOpenTime has wrapped to the first start, which
        // falls on the next day.
        if (time.Hour >= WorldRule.miracle_start_time3)
        {
            nextDateTime = nextDateTime.AddDays(1);
        }
        return nextDateTime;
    }
}
