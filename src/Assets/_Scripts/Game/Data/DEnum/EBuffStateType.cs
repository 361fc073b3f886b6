/// <summary> Buff 类型 增益 减益 </summary>
public enum EBuffStateType
{
    Benefit = 1,
    Harmful = 2,
}
