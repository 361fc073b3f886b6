/// <summary>
/// Gender codes where UNKNOW is 0, so an unset value reads as UNKNOW.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2
}
