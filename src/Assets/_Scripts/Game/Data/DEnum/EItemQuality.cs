/// <summary>
/// Item quality tiers rise from Write at 0 to Golden at 6.
/// </summary>
public enum EItemQuality
{
    Write = 0,
    Green = 1,
    Blue = 2,
    Purple = 3,
    Orange = 4,
    Red = 5,
    Golden = 6,
}
