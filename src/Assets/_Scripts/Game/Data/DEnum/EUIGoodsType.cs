/// <summary>
/// Props is 0 and therefore the default. Parts is 1, Crystal 2 and Food 3.
/// </summary>
public enum EUIGoodsType
{
    /// <summary>
    /// 道具
    /// </summary>
    Props = 0,

    /// <summary>
    /// 卡牌碎片
    /// </summary>
    Parts = 1,
    /// <summary>
    /// 元素水晶
    /// </summary>
    Crystal = 2,

    /// <summary>
    /// 食材
    /// </summary>
    Food = 3
}
