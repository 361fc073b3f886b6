/// <summary> 精灵区域，值 + 1 即 area </summary>
public enum RuneType
{
    Atk = 0,
    Def = 1,
    HPMP = 2,
    DEXEVA = 3,
    CRI = 4,
}
