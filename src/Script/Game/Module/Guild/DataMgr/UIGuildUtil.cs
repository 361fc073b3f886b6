/*
 * Static helpers that build guild UI text and run guild checks from config tables and the state in
 * UIGuildDataMgr. CheckModuleOpen, IsManager and GetNeedHonor read guildData directly, so they are
 * only usable after the guild info is loaded.
 */
using UnityEngine;


public class UIGuildUtil
{
    /// <summary>
    /// Prepended to numbers that should be drawn as short or exhausted.
    /// </summary>
    public const string RedColor = "[d20000]";
    public static string[] AllIcons = new string[] { "公会图标1", "公会图标2", "公会图标3" , "公会图标4", "公会图标5", "公会图标6", "公会图标7", "公会图标8", "公会图标9" };
    /// <summary>
    /// The member cap comes from UnionLevelCfg for the guild level and is formatted with the
    /// current count by TextUtil.GetProgressText.
    /// </summary>
    public static string GetPeopleNum(int curNum, int guildLv)
    {
        int max = BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>.instance.GetCfg(guildLv).maxMeneber;
        return TextUtil.GetProgressText(curNum, max);
    }

    internal static string GetPosition(GuildPosition guildPosition)
    {
        switch (guildPosition)
        {
            case GuildPosition.PRESIDENT:
                return Language.text("ui_guild_Master");            
            case GuildPosition.ELDERS:
                return Language.text("ui_guild_Veteran");            
            // Any position not matched above is labelled as a plain member.
            case GuildPosition.MEMENBER:
            default:
                return Language.text("ui_guild_Member");                
        }
    }

    /// <summary>
    /// A max of 0 means the default cap, WorldRule.guild_heroPiece_maxNum.
    /// </summary>
    internal static string GetPieceJindu(int value, int max = 0)
    {
        if(max == 0)
        {
            max = WorldRule.guild_heroPiece_maxNum;
        }
        return TextUtil.GetProgressText(value, max);
    }

    internal static string GetBuildLv(int level)
    {
        return  "Lv." + level;
    }

    /// <summary>
    /// Compares the guild level with the open level from GuildModuleOpenCfg. The level-too-low
    /// dialog is shown only when isTips is true and the check fails.
    /// </summary>
    internal static bool CheckModuleOpen(GuildModule guildModule,bool isTips = false)
    {
        int level = BaseCfgHelper<GuildModuleOpenCfgHelper, GuildModuleOpenCfg>.instance.GetModuleOpenLevel(guildModule);
        bool result = PureSingleton<UIGuildDataMgr>.instance.guildData.unionLv >= level;
        if(isTips && !result)
        {
            UIDialog.Show(Language.text("ui_guild_levelNotEnough", level));
        }
        return result;
    }

    internal static bool IsManager()
    {
        return PureSingleton<UIGuildDataMgr>.instance.guildData.myPosition == GuildPosition.PRESIDENT || PureSingleton<UIGuildDataMgr>.instance.guildData.myPosition == GuildPosition.ELDERS;
    }

    /// <summary>
    /// The number turns red when guild honor is below the requirement. For example, needing 300
    /// with 250 honor gives "[d20000]300", and with 300 or more it gives plain "300".
    /// </summary>
    internal static string GetNeedHonor(int honor)
    {
        return Language.text("UI_Guild_NeedRon", PureSingleton<UIGuildDataMgr>.instance.guildData.honor >= honor ? honor.ToString() : RedColor + honor);
    }

    internal static string GetSelNum(int countDown)
    {
        // Zero or negative counts are shown in red.
        return Language.text("UI_Guild_SelNum", countDown > 0 ? countDown.ToString() : RedColor + countDown);
    }
}
