/*
 * Singleton holding the latest miracle event info from the server. SetMiracleInfo replaces the
 * info whole and posts Miracle_SetInfo. UpdateInfo, ChangeInfoState and SetCDTime change single
 * fields and post MiracleInfo_Refresh so views can redraw. The two reward lists are parsed from
 * config strings on first use and then cached.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMiracleDataMgr : PureSingleton<UIMiracleDataMgr> {
    internal UIMiracleNetVo.MiracleInfoSVo miracleInfo;


    /// <summary>
    /// Parsed on first access, with pairs split by '|' and '_' between the two numbers. For
    /// example, "1001_5|1002_3" gives two ItemData built from (1001, 5) and (1002, 3). The result
    /// is cached, so the string is read only once.
    /// </summary>
    private List<ItemData> firstItem; internal List<ItemData> FirstItem { get { if (firstItem == null) { List<Point2> points = StringUtil.StringToPoint2(WorldRule.miracle_frist_kill_reward, '|', '_'); firstItem = CollectionExtension.ToList(points.Select(a => new ItemData(a.x, a.y))); }return firstItem; } }

    private List<ItemData> maxKillItem; internal List<ItemData> MaxKillItem { get { if (maxKillItem == null) { List<Point2> points = StringUtil.StringToPoint2(WorldRule.miracle_max_kill_reward, '|', '_'); maxKillItem = CollectionExtension.ToList(points.Select(a => new ItemData(a.x, a.y))); }return maxKillItem; } }

    public void SetMiracleInfo(UIMiracleNetVo.MiracleInfoSVo info)
    {
        miracleInfo = info;
        MessageCenter.PostMessage(EMessage.Miracle_SetInfo);
    }
    /// <summary>
    /// Requires SetMiracleInfo to have run first, since miracleInfo is used without a null check.
    /// </summary>
    public void UpdateInfo(UIMiracleNetVo.MiracleBossNumSVo pushData)
    {
        this.miracleInfo.fristKillName = pushData.fristKillName;
        this.miracleInfo.killMastName = pushData.mastKillName;
        this.miracleInfo.lockBossNum = pushData.hasLockedNum;
        this.miracleInfo.restBossNum = pushData.restNum;
        MessageCenter.PostMessage(EMessage.MiracleInfo_Refresh);
    }
    public void ChangeInfoState(bool state)
    {
        if (miracleInfo == null)
            return;
        miracleInfo.isOpen = state;
        // Closing the event also clears the locked and remaining boss counts.
        if (!state)
        {
            miracleInfo.lockBossNum = 0;
            miracleInfo.restBossNum = 0;
        }
        MessageCenter.PostMessage(EMessage.MiracleInfo_Refresh);
    }
    internal void SetCDTime(long time)
    {
        miracleInfo.cdTime = time;
        MessageCenter.PostMessage(EMessage.MiracleInfo_Refresh);
    }
}
