/// <summary>
/// Three escort kinds numbered 1 to 3, so the default 0 matches none.
/// </summary>
public enum EscortType
{
    AType = 1, 
    BType = 2,
    CType = 3,
}
