/*
 * Chooses the actor-info class from the card alone: HBattleRoleInfo when IsCard returns true,
 * otherwise HBattleMonsterInfo.
 */
using battle;

/// <summary>
/// 战斗类型辅助方法
/// </summary>
public class HBattleTypeUtil
{
    /// <summary>
    /// 创建角色类型
    /// </summary>
    public static HBattleActorInfo CreateActorInfo(EBattleType type, BattleCardVo cardVo)
    {
        if (cardVo.IsCard())
        {
            return new HBattleRoleInfo(cardVo);
        }
        else
        {
            return new HBattleMonsterInfo(cardVo);
        }
    }
}
