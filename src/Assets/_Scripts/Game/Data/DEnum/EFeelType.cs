/// <summary>
/// Three feeling levels numbered 1 to 3, so the default 0 names none.
/// </summary>
public enum FeelType
{
    Like = 1,
    Normal = 2,
    Hate = 3
}
