/*
 * Picks the team dungeons that are open now or open soon by server time, then orders them. In each
 * row, openDay[0] is a DayOfWeek number (Sunday is 0) and openDay[1] and openDay[2] are hours
 * compared with the current hour. The code treats openDay[1] above openDay[2] as a window that
 * runs past midnight.
 */
using System;
using System.Collections.Generic;

public class TeamCopyCfgHelper : BaseCfgHelper<TeamCopyCfgHelper, TeamCopyCfg>
{
    public TeamCopyCfgHelper()
    {
    }

    internal List<TeamCopyCfg> GetNowCfg()
    {
        DateTime nowTime = TimerUtils.GetServerTime();
        var list = cfgList.FindAll(a =>
        {
            if (a.openDay[0] == (int) nowTime.DayOfWeek)
            {
                if (nowTime.Hour < a.openDay[2] || a.openDay[1] > a.openDay[2])
                {
                    return true;
                }
            }

            // Covers the day after the listed weekday, including the wrap from Saturday to Sunday.
            // A row [2,20,2] is still listed on Wednesday at 01:00, because 2 > 1.
            if (((a.openDay[0] == 6 && nowTime.DayOfWeek == 0) ||
                a.openDay[0] == (int) nowTime.DayOfWeek - 1) && a.openDay[1] > a.openDay[2])
            {
                if (a.openDay[2] > nowTime.Hour)
                {
                    return true;
                }
            }

            if (a.openDay[0] == (int) nowTime.DayOfWeek && a.openDay[1] > nowTime.Hour)
            {
                return true;
            }

            // Rows for tomorrow, with Saturday to Sunday handled separately, appear once the
            // current hour reaches openDay[1].
            if (a.openDay[0] == 0 && nowTime.DayOfWeek == DayOfWeek.Saturday && a.openDay[1] <= nowTime.Hour)
                return true;
            if (a.openDay[0] == (int) nowTime.DayOfWeek + 1 && a.openDay[1] <= nowTime.Hour)
                return true;
            return false;
        });
        // Puts the next weekday after the other one, Sunday after Saturday included, and orders
        // rows on the same day by openDay[1].
        list.Sort((a, b) =>
        {
            if (a.openDay[0] - b.openDay[0] == 1 || b.openDay[0] - a.openDay[0] == 6)
                return 1;
            if (b.openDay[0] - a.openDay[0] == 1 || a.openDay[0] - b.openDay[0] == 6)
                return -1;
            if (a.openDay[0] == b.openDay[0])
                return a.openDay[1] - b.openDay[1];
            return a.openDay[0] - b.openDay[0];
        });
        return list;
    }
}
