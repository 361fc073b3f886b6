/// <summary> 运营活动分页，即按钮序号 </summary>
public enum UIOperateType
{
    /// <summary>
    /// Values double as tab button indices, so renumbering one changes which button opens that
    /// page.
    /// </summary>
    SevenSign = 0,
    Card = 1,
    CumulativeTopUp = 2,
    CumulativeCost = 3,
    Activity1 = 4,
    Activity2 = 5,
    RedeemCode = 6,
}
