/// <summary>
/// Water 1 to Light 6 match EElementType, which adds None as 0.
/// </summary>
public enum ElementType
{
    //水
    Water = 1,
    //火
    Fire = 2,
    //木
    Wood = 3,
    //电
    Thunder = 4,
    //暗
    Dark = 5,
    //光
    Light = 6
}
