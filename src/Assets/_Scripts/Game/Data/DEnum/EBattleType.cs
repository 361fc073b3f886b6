/*
 * Battle modes; values run 1 to 14 without gaps, so default(EBattleType), which is 0, matches no
 * member.
 */
namespace battle
{
    /// <summary> 战斗类型 </summary>
    public enum EBattleType
    {
        Main = 1,
        Branch = 2,
        JJC = 3,
        FriendPk = 4,
        MiningBoss = 5,
        Miracle = 6,
        UnionBoss = 7,
        Training = 8,
        Escort = 9,
        Loot = 10,
        CopyActivity = 11,
        TeamCopy = 12,
        RANK_ARENA = 13,
        PlotEditor = 14,
    }
}
