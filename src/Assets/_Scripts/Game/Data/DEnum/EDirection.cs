/// <summary> 朝向，角度 = 值 * 90 </summary>
public enum EDirection
{
    Up = 0,
    Right = 1,
    Down = 2,
    Left = 3,
}
