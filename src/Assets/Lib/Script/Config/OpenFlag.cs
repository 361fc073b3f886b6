/// <summary>
/// Three states, with Open first as the default value 0.
/// </summary>
public enum OpenFlag
{
    Open,
    Low_Level,
    Low_VipLevel
}
