using UnityEngine;

/// <summary>
/// Values are implicit: None 0, BattleStart 1, AtkSelf 2, AtkEnemy 3. Add new targets after
/// AtkEnemy.
/// </summary>
public enum EEquipBuffTarget
{
    None,
    /// <summary>
    /// 战斗前
    /// </summary>
    BattleStart,
    /// <summary>
    /// 自身攻击
    /// </summary>
    AtkSelf,
    /// <summary>
    /// 敌人攻击
    /// </summary>
    AtkEnemy
}
