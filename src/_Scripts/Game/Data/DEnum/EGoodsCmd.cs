/// <summary>
/// Goods command codes, numbered 1 to 7, one for each operation.
/// </summary>
public enum GoodsCmd
{
    GET_GOOD_LSIT = 1,
    ADD_GOOD = 2,
    DELETE_GOOD = 3,
    USE_GOOD = 4,
    SELL_GOOD = 5,
    COMPOUND_GOOD = 6,
    CHANGE_NUM = 7
}
