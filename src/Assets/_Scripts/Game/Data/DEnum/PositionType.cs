/// <summary> 引导提示框相对目标的位置 </summary>
public enum PositionType
{
    /// <summary>
    /// Values start at 1, so default(PositionType) matches no member.
    /// </summary>
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
    Left_Top = 5,
    Left_Bottom = 6,
    Right_Top = 7,
    Right_Bottom = 8,
}
