/// <summary> 货币，值即物品 ID（同 EMessage 的 X_Refresh） </summary>
public enum MoneyType
{
    Gold = 1,
    Diamonds = 2,
    Medal = 3,
    Point = 4,
    Power = 5,
    SkillPoint = 6,
    GuildPoint = 7,
    FriendPoint = 8,
    TrainPoint = 9,
    TeamExp = 10,
    VIPExp = 11,
}
