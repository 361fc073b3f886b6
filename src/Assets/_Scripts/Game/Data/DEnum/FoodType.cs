using UnityEngine;
/// <summary>
/// 厨神食材类型
/// </summary>
public enum FoodType
{
    /// <summary>
    /// 饱食度
    /// </summary>
    Satiety = 0,
    /// <summary>
    /// 甜
    /// </summary>
    sweet = 1,
    /// <summary>
    /// 酸
    /// </summary>
    acid = 2,
    /// <summary>
    /// 鲜
    /// </summary>
    fresh = 3,
    /// <summary>
    /// 辣
    /// </summary>
    hot = 4,
}
