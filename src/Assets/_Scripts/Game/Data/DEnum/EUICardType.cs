/// <summary>
/// 卡牌类型
/// </summary>
public enum EUICardType
{
    /// <summary>
    /// 卡牌
    /// </summary>
    Card = 0,
    /// <summary>
    /// 碎片
    /// </summary>
    Debris = 1,
}
