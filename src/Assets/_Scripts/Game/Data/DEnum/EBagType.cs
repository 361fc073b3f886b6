/// <summary> 背包类型 </summary>
public enum EBagType
{
    Fragment = 2,
}
