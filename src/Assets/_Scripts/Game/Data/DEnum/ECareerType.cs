/// <summary> 职业，与 EUICareerType 同值 </summary>
public enum ECareerType
{
    None = 0,
    Sword = 1,
    Arch = 2,
    Shield = 3,
    Cane = 4,
    Assist = 5,
    Pet = 6,
}
