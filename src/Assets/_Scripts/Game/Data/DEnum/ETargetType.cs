/*
 * Skill target kinds; None, EnemySingle and Enemy all equal 0, so the default value means enemy
 * single.
 */
namespace battle
{
    /// <summary> 技能目标类型 </summary>
    public enum ETargetType
    {
        None = 0, //敌方单体
        EnemySingle = None,
        Enemy = None,
        EnemySeveral = 1,
        EnemyAll = 2,
        OurSingle = 3,
        OurSeveral = 4,
        OurAll = 5,
        Self = 6,
        OurAndEnemy = 7,
        AllRandom = 8,
    }
}
