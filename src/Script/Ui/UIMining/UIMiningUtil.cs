
/// <summary>
/// Static helpers that turn mining and bag data into display strings (field sprite names, counts
/// with an "x" prefix, boss level, power progress, localized cost and have-count lines) and start
/// the power purchase. They read config helpers, the bag data manager and player data directly and
/// keep no state of their own.
/// </summary>
public class UIMiningUtil
{
    /// <summary>
    /// Builds the sprite name by appending the type to a fixed prefix, e.g. "田_88" when no type is
    /// given; -1 returns string.Empty.
    /// </summary>
    public static string GetFieldName(int type = 88)
    {
        if (type == -1)
            return string.Empty;

        return "田_" + type;
    }

    public static string GetLandTexture(int landLine)
    {
        return MiningCfgHelper.instance.GetLineLandTexture(landLine);
    }

    public static string GetProjectTexture(int deep)
    {
        return DeepCfgHelper.instance.GetCfg(deep).projIcon;
    }

    public static string GetDeepName(int deep)
    {
        return DeepCfgHelper.instance.GetCfg(deep).LandName;
    }

    public static string GetBossLevel(int level)
    {
        return "Lv" + level;
    }

    public static string GetBoomNum(bool justNum = false)
    {
        if (justNum) {
            return UIBagUtil.GetBombNum().ToString();
        }
        return "x" + UIBagUtil.GetBombNum();
    }

    public static string GetPowerNum()
    {
        // Maximum power is the base maximum plus the per-purchase bonus times purchases made; e.g.
        // 100 + 20 × 2 = 140.
        return TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Power), WorldRule.init_power_max + WorldRule.buy_power_add * PlayerData.playerVo.buyPowerNum, false);
    }

    public static string GetResetNum()
    {
        return "x" + PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.mining_reset_cost_item);
    }

    public static string GetUseBombNum()
    {
        return Language.text("ui_mining_ItemHaveNum", PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.BombID), ItemCfgHelper.instance.GetItemName(UIBagConst.BombID));
    }

    public static string GetCostItemNum(int cost, int itemID)
    {
        return Language.text("ui_mining_ItemCostNum", cost, ItemCfgHelper.instance.GetItemName(itemID));
    }

    public static string GetHaveNum(int itemID)
    {
        return Language.text("ui_mining_ItemHaveNum", PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemID), ItemCfgHelper.instance.GetItemName(itemID));
    }

    public static string GetCostDia(int cost)
    {
        return Language.text("ui_mining_DiamondsCostNum", cost);
    }

    internal static void BuyPower()
    {
        // Pricing comes from the config for the next purchase, numbered buyPowerNum + 1, and the
        // confirm dialog opens only when the diamonds cover it.
        var cfg = BuyCountCfgHelper.instance.GetCfg(PlayerData.playerVo.buyPowerNum + 1);
        if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.buyPow)) {
            UIDialog.ShowTwoBtn(Language.text("ui_mining_BuyPower", cfg.buyPow, WorldRule.buy_power_add), "ui_Confirm", "ui_Cancel", UIRoleRequest.BuyPower, null, 0);
        }
    }
}
