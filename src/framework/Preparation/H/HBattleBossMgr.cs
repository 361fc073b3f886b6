/*
 * Gives the boss's maximum HP for the current battle. Union boss fights read it from the guild
 * boss config, while any other battle type, a missing map or any thrown exception yields 1.
 */
using System;
using battle;

public class HBattleBossMgr : PureSingleton<HBattleBossMgr>
{
    #region Boss Hp

    /// <summary>
    /// Boss最大体力
    /// </summary>
    public int bossMaxHp
    {
        get
        {
            try
            {
                HBattleMapInfo mapInfo = PureSingleton<HBattleDataMgr>.instance.mapInfo;

                if (mapInfo != null && mapInfo.battleType == EBattleType.UnionBoss)
                {
                    return PureSingleton<UIGuildDataMgr>.instance.bossInfo.bossCfg.bossHp;
                }

                return 1;
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);

                return 1;
            }
        }
    }

    #endregion
}
