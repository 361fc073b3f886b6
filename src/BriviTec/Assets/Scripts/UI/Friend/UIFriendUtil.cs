/*
 * Formats the friend panel's labels. Localized format strings are loaded once into static fields,
 * and each helper fills one with a value and, for counters, the matching limit from WorldRule. The
 * list-size helpers use TextUtil's progress text instead of a format string.
 */
using System;
using UnityEngine;

public class UIFriendUtil
{

    public static readonly Vector3 FriendBtnLeft = new Vector3(88.1f, -20.2f);
    public static readonly Vector3 FriendBtnRight = new Vector3(257f, -20.2f);

    /// <summary>
    /// These are resolved once when the class is first initialised, so Language must be ready
    /// before any member of this class is used.
    /// </summary>
    private static string OutLineLab = Language.text("ui_friend_outLineTime");
    private static string LevelLab = Language.text("ui_friend_level");
    private static string VIPLevelLab = Language.text("ui_friend_vipLevel");
    private static string GuildLab = Language.text("ui_friend_guild");
    private static string FriendNumLab = Language.text("ui_friend_totalFriend");
    private static string GetPowerNumLab = Language.text("ui_friend_GetPowerNum");
    private static string SendNumLab = Language.text("ui_friend_SendPowerNum");

    public static string GetOutLineString(Int64 beginLeaveLineTime)
    {
        return string.Empty;
    }

    public static string GetLevelString(int level)
    {
        return string.Format(LevelLab, level);
    }
    public static string GetVipLevelString(int level)
    {
        return string.Format(VIPLevelLab, level);
    }
    public static string GetGuildString(string guildName)
    {
        return string.Format(GuildLab,guildName);
    }

    public static string GetFriendNumString(int nowNum)
    {
        // The current count is argument 0 and WorldRule.player_max_friends is argument 1 of the
        // localized format.
        return string.Format(FriendNumLab, nowNum, WorldRule.player_max_friends);
    }

    public static string GetPowerNumString(int nowNum)
    {
        return string.Format(GetPowerNumLab, nowNum, WorldRule.acceptStrengthCount);
    }

    public static string GetSendNumString(int nowNum)
    {
        return string.Format(SendNumLab, nowNum, WorldRule.giveStrengthCount);
    }

    private static string GetListMaxNumString(int nowNum, int maxNum)
    {
        return TextUtil.GetProgressText(nowNum, maxNum, false);
    }

    public static string GetAcceptString(int nowNum)
    {
        // Progress text against the pending-request cap, WorldRule.acceptFriendListMaxSize.
        return GetListMaxNumString(nowNum, WorldRule.acceptFriendListMaxSize) ;
    }

    public static string GetSendMaxString(int nowNum)
    {
        return GetListMaxNumString(nowNum, WorldRule.sendFriendListMaxSize);
    }
}
