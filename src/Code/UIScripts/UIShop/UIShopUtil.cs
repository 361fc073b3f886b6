/*
 * Static mappings between shop tabs, shop types, money types and icon sprite names, plus builders
 * for localized prompts. The icon lookups chain: a ShopType becomes a UIShopTap, the tab becomes
 * its MoneyType, and the money type picks the sprite. Unknown enum values fall back to the Gold
 * icon, the GOLDSHOP type, the Common tab or Diamonds.
 */
using UnityEngine;

/// <summary>
/// 商店工具类
/// </summary>
public class UIShopUtil
{
    /// <summary>
    /// 宝箱动画名
    /// </summary>
    public const string TreasureAnimationName = "UI_choukadaoju_Anim";

    /// <summary>
    /// 获取货币图标（根据商店类型）
    /// </summary>
    public static string GetIconName(UIShopTap tap)
    {
        return GetIconName(GetMoneyType(tap));
    }

    /// <summary>
    /// 获取货币图标（根据商店类型）
    /// </summary>
    public static string GetIconName(ShopType type)
    {
        // Example: GUILDSHOP maps to the Guild tab, then to GuildPoint, then to the guild coin
        // sprite.
        return GetIconName(GetShopTap(type));
    }
    /// <summary>
    /// 获取货币图标名称
    /// </summary>
    public static string GetIconName(MoneyType moneyType)
    {
        switch (moneyType)
        {
            // default shares the Gold case, so unlisted money types get the gold icon.
            default:
            case MoneyType.Gold:
                return "顶-金币";
            case MoneyType.Diamonds:
                return "顶-钻石";
            case MoneyType.Medal:
                return "图标-战术硬币";
            case MoneyType.Point:
                return "星1";
            case MoneyType.Power:
                return string.Empty;
            case MoneyType.SkillPoint:
                return "图标-技能点";
            case MoneyType.GuildPoint:
                return "图标-公会硬币";
            case MoneyType.FriendPoint:
                return "图标-友情硬币";
             case MoneyType.TrainPoint:
                return "图标-训练硬币";
            case MoneyType.TeamExp:
                return "团队exp图标";
            case MoneyType.VIPExp:
                return string.Empty;
        }
    }

    internal static ShopType GetShopType(UIShopTap tap)
    {
        switch (tap)
        {
            // Unlisted tabs map to GOLDSHOP, the same as Common.
            default:
            case UIShopTap.Common:
                return ShopType.GOLDSHOP;
            case UIShopTap.Tactics:
                return ShopType.ARENASHOP;
            case UIShopTap.Train:
                return ShopType.TRAINSHOP;
            case UIShopTap.Guild:
                return ShopType.GUILDSHOP;
            case UIShopTap.Food:
                return ShopType.FOODSHOP;
            case UIShopTap.Friend:
                return ShopType.FRIENDSHOP;
        }
    }

    internal static UIShopTap GetShopTap(ShopType type)
    {
        switch (type)
        {
            // None and unlisted shop types map to the Common tab.
            default:
            case ShopType.None:
            case ShopType.GOLDSHOP:
                return UIShopTap.Common;
            case ShopType.ARENASHOP:
                return UIShopTap.Tactics;
            case ShopType.TRAINSHOP:
                return UIShopTap.Train;
            case ShopType.GUILDSHOP:
                return UIShopTap.Guild;
            case ShopType.FOODSHOP:
                return UIShopTap.Food;
            case ShopType.FRIENDSHOP:
                return UIShopTap.Friend;
        }
    }

    internal static MoneyType GetMoneyType(UIShopTap tap)
    {
        switch (tap)
        {
            default:
            case UIShopTap.Common:
                // Common and Food both spend Diamonds; unlisted tabs follow Common.
                return MoneyType.Diamonds;
            case UIShopTap.Tactics:
                return MoneyType.Medal;
            case UIShopTap.Train:
                return MoneyType.TrainPoint;
            case UIShopTap.Guild:
                return MoneyType.GuildPoint;
            case UIShopTap.Food:
                return MoneyType.Diamonds;
            case UIShopTap.Friend:
                return MoneyType.FriendPoint;
        }
    }

    /// <summary>
    /// 得到购买提示语
    /// </summary>
    internal static string GetBuyTips (ShopCfg curCfg)
    {
        // The currency's name comes from casting moneyType to an item ID. The goods part joins the
        // item name, an x and the count, so 3 of an item yields its name followed by x3.
        return Language.text("ui_shop_wantBuy", curCfg.moneyNum, BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName((int)curCfg.moneyType),   BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName(curCfg.itemId) + "x" + curCfg.number);
    }
    /// <summary>
    /// 得到刷新商店提示语
    /// </summary>
    internal static string GetRefreshTips  (int value, string name)
    {
        return Language.text("ui_shop_refresh", value, name);
    }
    /// <summary>
    /// 钻石标签
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    internal static string GetPriceLabel (int price)
    {
        return Language.text("ui_shop_diamondPrice", price);
    }
   
}
