using System;

/// <summary>
/// Slots are numbered 0 to 3, one for one with EUIEquipSlot, so a cast between the two keeps the
/// same slot.
/// </summary>
[Serializable]
public enum EEquipSlot
{
    /// <summary>
    /// 武器
    /// </summary>
    Weapon = 0,
    /// <summary>
    /// 头盔
    /// </summary>
    Helmet = 1,
    /// <summary>
    /// 衣服
    /// </summary>
    Clothing = 2,
    /// <summary>
    /// 鞋子
    /// </summary>
    Shoe = 3,
}
