/// <summary> 商店类型 </summary>
public enum ShopType
{
    /// <summary>
    /// default(ShopType) equals None, since None is zero.
    /// </summary>
    None = 0,
    ARENASHOP = 1,
    TRAINSHOP = 2,
    GOLDSHOP = 3,
    GUILDSHOP = 4,
    FOODSHOP = 5,
    FRIENDSHOP = 6,
}
