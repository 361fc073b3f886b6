/// <summary> Buff 限制，配置 restriction 列以 | 分隔 </summary>
public enum EBuffRestriction
{
    NoMove = 1,
    NoAttackSkill = 2,
    NoActiveSkill = 3,
    NoMargeSkill = 4,
    NoSuperSkill = 5,
    NoActiveSpiritSkill = 6,
}
