/// <summary>
/// 卡牌技能 进化 类型
/// </summary>
public enum ESkillUpgradeType
{
    /// <summary>
    /// 不能进化
    /// </summary>
    Not = 0,
    /// <summary>
    /// 进化
    /// </summary>
    Evolve = 1,
    /// <summary>
    /// 升级
    /// </summary>
    Upgrade = 2
}
