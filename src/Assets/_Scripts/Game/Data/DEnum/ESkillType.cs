/// <summary> 技能类型 </summary>
public enum ESkillType
{
    Attack = 1,
    Active = 2,
    Merge = 3,
    Super = 4,
    ActiveSpirit1 = 5,
    ActiveSpirit2 = 6,
    /// <summary>
    /// Values 7 and 8 have no EActorAction counterpart, unlike 1 to 6.
    /// </summary>
    PassiveSpirit = 7,
    PassiveSpirit2 = 8,
}
