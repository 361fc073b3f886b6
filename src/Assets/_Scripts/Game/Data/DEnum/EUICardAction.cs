/// <summary>
/// 显示卡牌界面类型
/// </summary>
public enum EUICardAction
{
    /// <summary>
    /// 升级
    /// </summary>
    Upgrade = 0,

    /// <summary>
    /// 装备
    /// </summary>
    Equip = 1,

    /// <summary>
    /// 突破
    /// </summary>
    Evolve = 2,

    /// <summary>
    /// 技能
    /// </summary>
    Skill = 3,
    /// <summary>
    /// 觉醒
    /// </summary>
    SuperEvolve = 4,

    /// <summary>
    /// Rune is 5 and comes after SuperEvolve. Keep new actions after it so the earlier numbers
    /// hold.
    /// </summary>
    Rune = 5,
}
