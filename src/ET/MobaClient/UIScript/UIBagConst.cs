/// <summary>
/// Fixed item ids that the bag helpers use to read counts and pick dialogs.
/// </summary>
public class UIBagConst
{
    public const int ClearCard = 100;

    public const int CouponCard = 102;

    public const int BombID = 20201;

    /// <summary>
    /// 万能碎片ID
    /// </summary>
    public const int UniversalPieceID = 10000;
}
