/// <summary>
/// Use conditions Active, Passive and Auto, valued 0 to 2; the default is Active.
/// </summary>
public enum EUseCondition
{
    Active = 0,
    Passive = 1,
    Auto = 2
}
