/// <summary>
/// Two sexes, Man 0 and Woman 1, so an unset value reads as Man.
/// </summary>
public enum ESex
{
    Man = 0,
    Woman = 1
}
