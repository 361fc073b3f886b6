/// <summary> 技能伤害类型 </summary>
public enum EHarmType
{
    Pamg = 1,
    Mamg = 2,
    Camg = 3,
}
