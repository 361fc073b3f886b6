/// <summary> 玩家参数改变类型 </summary>
public enum ParamChangeType
{
    LEVEL = 0,
    VIP_LEVEL = 1,
    PLAYER_EXP = 2,
    PLAYER_VIP_EXP = 3,
    UNION_ID = 4,
    UNION_NAME = 5,
    MY_GIVE_COUNT = 6,
    GUIDE_ID = 7,
    TITLE = 8,
    BUY_GOLD_NUM = 9,
    CREATEDAYS = 10,
    CUMULATIVECHARGEVALUE = 11,
    CUMULACTIVECONSUMEVALUE = 12,
    COOK_LEVEL = 13,
    COOK_EXP = 14,
    BUYCOUPONCOUNTS = 15,
    /// <summary>
    /// Values 16, 18 and 19 are skipped; a received number with no member still casts, and ToString
    /// then gives its digits.
    /// </summary>
    PAY_ITEM_COUNT = 17,
    RANKBATTLECOUNT = 20,
}
