using UnityEngine;

/// <summary>
/// Uses the same 1 to 3 numbering as EEquipType, and both have Exclusive as 3.
/// </summary>
public enum EEquipQuality
{
    /// <summary>
    /// 普通
    /// </summary>
    Common = 1,
    /// <summary>
    /// 高级
    /// </summary>
    Advanced = 2,
    /// <summary>
    /// 独有
    /// </summary>
    Exclusive = 3
}
