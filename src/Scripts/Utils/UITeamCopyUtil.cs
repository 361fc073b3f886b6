/// <summary>
/// Helpers for the team-dungeon panels. GetTitleIcon gives the Daman and Ayou dungeon types their
/// own title sprite names, and any other type gets a third. GetEnterNum shows the bag's coupon
/// count as progress text against maxTicket when a TeamExpCfg exists for the player's level, or as
/// a plain number when none does.
/// </summary>
public class UITeamCopyUtil
{
    public static string GetTitleIcon(int type)
    {
        if (type == (int)UITeamCopyNetVo.EnumFubenType.Daman)
        {
            return "组队副本-标题红";
        }
        else if (type == (int)UITeamCopyNetVo.EnumFubenType.Ayou)
        {
            return "组队副本-标题绿";
        }
        return "组队副本-标题紫";
    }


    private int trash;
    public int Trash
    {
        get
        {
            if(trash == 0)
            {
                return 0;
            }
            return trash;
        }
    }


    internal static string GetEnterNum()
    {
        TeamExpCfg cfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);
        return cfg == null ? PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.CouponCard).ToString() : TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.CouponCard), cfg.maxTicket);
    }
}
