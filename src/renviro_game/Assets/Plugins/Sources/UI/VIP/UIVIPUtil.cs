/// <summary>
/// Builds VIP display strings: localized titles for the level description and the next level, a
/// plain "VIP n" label, a progress text of current against total experience, and the localized
/// max-level tip.
/// </summary>
public class UIVIPUtil
{
    public static string GetVipDescTitle(int vipLv)
    {
        return Language.text("ui_vip_descTitle", new object[]
        {
            vipLv
        });
    }

    public static string GetVIPLabel(int vipLv)
    {
        return "VIP " + vipLv;
    }

    internal static string GetVipNum(int curExp, int totalExp)
    {
        return TextUtil.GetProgressText(curExp, totalExp, false);
    }

    internal static string GetNextVIPLabel(int vipLv)
    {
        return Language.text("ui_vip_nextLvTips", new object[]
        {
            vipLv + 1
        });
    }

    internal static string GetNextVIPMax()
    {
        return Language.text("ui_vip_maxLvTips");
    }
}
