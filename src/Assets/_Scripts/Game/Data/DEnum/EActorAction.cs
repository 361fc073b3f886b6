/// <summary> 行动状态，技能动作与 ESkillType 同值 </summary>
public enum EActorAction
{
    None = 0,
    Attack = 1,
    Active = 2,
    Merge = 3,
    Super = 4,
    ActiveSpirit1 = 5,
    ActiveSpirit2 = 6,
    Move = 9,
}
