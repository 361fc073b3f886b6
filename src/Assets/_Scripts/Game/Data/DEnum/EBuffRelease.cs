/// <summary> Buff 释放条件 </summary>
public enum EBuffRelease
{
}
