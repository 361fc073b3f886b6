/// <summary> 英灵石，对应 WorldRule.bless_yingling_X </summary>
public enum StoneType
{
    Blue = 1,
    Purple = 2,
    Orange = 3,
}
