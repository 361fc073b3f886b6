/// <summary>
/// 卡牌界面职业筛选
/// </summary>
public enum EUICareerType
{
    /// <summary>
    /// 全部
    /// </summary>
    All = 0,
    /// <summary>
    /// 战士
    /// </summary>
    Sword = 1,
    /// <summary>
    /// 弓手
    /// </summary>
    Arch = 2,
    /// <summary>
    /// 坦克
    /// </summary>
    Shield = 3,
    /// <summary>
    /// 法杖
    /// </summary>
    Cane = 4,
    /// <summary>
    /// 辅助
    /// </summary>
    Assist = 5,
    /// <summary>
    /// 宠物
    /// </summary>
    Pet = 6,
    /// <summary>
    /// 好友助战
    /// </summary>
    Friend = 7
}
