using UnityEngine;

/// <summary>
/// Mirrors EEquipQuality, with 1 to 3 and Exclusive as 3.
/// </summary>
public enum EEquipType
{
    /// <summary>
    /// 低级装备
    /// </summary>
    LowEquip = 1,
    /// <summary>
    /// 高级装备
    /// </summary>
    SeniorEquip = 2,
    /// <summary>
    /// 独有装备
    /// </summary>
    Exclusive = 3
}
