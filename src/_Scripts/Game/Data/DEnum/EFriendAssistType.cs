public enum FriendAssistType
{
    // 主线
    Main = 1,

    // 支线
    Branch = 2,

    // 副本
    Team = 3,

    // 活动关卡
    Activity = 4,

    // 挖矿
    Mining = 5,

    /// <summary>
    /// Values are explicit from 1 to 13, and RealArena and RankingArena are separate values at 6
    /// and 7.
    /// </summary>
    RealArena = 6, // 竞技场
    RankingArena = 7, // 排位赛竞技场

    // 护送
    Escort = 8,
    
    // 劫持
    Loot = 9,

    // 工会boss战
    GuildBoss = 10,

    // 训练营
    Train = 11,

    // pk
    FriendPK = 12,

    //奇迹
    Miracle = 13,
}
