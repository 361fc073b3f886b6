/*
 * Indexes every guide config by the event that triggers it (player level, achievement, main-battle
 * round, level clear, level clear plus return to the main city), then answers those events. The
 * constructor builds five lookup tables, and configs are left out when the player's level at that
 * moment is above their limitLevel. Level, achievement and clear-and-return checks only record the
 * guide id in PlayerData.playerVo.currGuide and send it to the server. BackMainCityStartGuide
 * later reads that stored id and plays the guide. Battle-round and battle-clear checks skip the
 * stored id and hand the config straight to UIGuidePlayMgr.StartGuide.
 */
using System.Collections.Generic;
using UnityEngine;
using GuideCfg;
using UIFramework;
using battle;

public class UIGuideDataMgr : PureSingleton<UIGuideDataMgr>
{
    /// <summary>
    /// 玩家升级适应于本地级引导
    /// </summary>
    private Dictionary<int, GuideCfg.GuideCfg> LevelGuide = new Dictionary<int, GuideCfg.GuideCfg>();

    /// <summary>
    /// 完成成就适应于服务端级引导
    /// </summary>
    private Dictionary<int, GuideCfg.GuideCfg> AchievementGuide = new Dictionary<int, GuideCfg.GuideCfg>();

    /// <summary>
    /// 进入战斗关卡指定轮数开始适应于本地级引导
    /// </summary>
    private Dictionary<string, GuideCfg.GuideCfg> IntoLevelGuide = new Dictionary<string, GuideCfg.GuideCfg>();

    /// <summary>
    /// 通过关卡适应于本地级引导
    /// </summary>
    private Dictionary<int, GuideCfg.GuideCfg> PassLevelGuide = new Dictionary<int, GuideCfg.GuideCfg>();

    /// <summary>
    /// 通过关卡，且返回主城，适应于服务端级引导
    /// </summary>
    private Dictionary<int, GuideCfg.GuideCfg> PassLevelAndBackMainCityGuide = new Dictionary<int, GuideCfg.GuideCfg>();

    /// <summary>
    /// 设置引导数据
    /// </summary>
    public UIGuideDataMgr()
    {
        // The filtering below uses the player's level as it is when this constructor runs, not
        // when a check fires later.
        List<GuideCfg.GuideCfg> allCfg = BaseCfgHelper<GuideCfgHelper, GuideCfg.GuideCfg>.instance.GetAllCfg();
        for (int i = 0; i < allCfg.Count; i++)
        {
            // A config is dropped only when the player's level is strictly above its limitLevel,
            // so a guide with limitLevel 10 is still loaded for a level-10 player.
            if (IsLevelLimit(allCfg[i]))
                continue;
            switch (allCfg[i].trigger)
            {
                case GuideTrigger.Level://玩家升级
                    // Indexer assignment means that when two configs share a key, the later one in
                    // the list replaces the earlier one.
                    LevelGuide[allCfg[i].level] = allCfg[i];
                    break;
                case GuideTrigger.Achievement://完成成就
                    AchievementGuide[allCfg[i].achievementId] = allCfg[i];
                    break;
                case GuideTrigger.IntoLevel://进入战斗关卡指定轮数开始
                    // IntoLevel configs with an empty levelID are ignored and cannot be matched by
                    // BattleStartGuide.
                    if (!string.IsNullOrEmpty(allCfg[i].levelID))
                    {
                        IntoLevelGuide[allCfg[i].levelID] = allCfg[i];
                        MessageCenter.AddMessage(EMessage.Battle_Round_Change, new Handler(BattleStartGuide));
                    }
                    break;
                case GuideTrigger.PassLevel://通过关卡
                    int levelKey = 0;
                    // A non-numeric levelID leaves levelKey at 0, and so does "0" or a negative
                    // value; the check below then skips the config.
                    int.TryParse(allCfg[i].levelID, out levelKey);
                    if (levelKey > 0)
                    {
                        PassLevelGuide[levelKey] = allCfg[i];
                    }
                    break;
                case GuideTrigger.PassLevelAndBackMainCity://通过关卡，且返回主城
                    levelKey = 0;
                    int.TryParse(allCfg[i].levelID, out levelKey);
                    if (levelKey > 0)
                    {
                        PassLevelAndBackMainCityGuide[levelKey] = allCfg[i];
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 检查是否满足玩家升级引导条件
    /// </summary>
    public void CheckGuide()
    {
        // Only records the guide as pending; playback waits until something such as
        // BackMainCityStartGuide reads currGuide.
        if (LevelGuide.ContainsKey(PlayerData.playerVo.level))
        {
            SetNextGuideID(LevelGuide[PlayerData.playerVo.level].id);
        }
    }

    /// <summary>
    /// 检查是否满足玩家完成成就，向服务端请求引导步骤
    /// </summary>
    /// <param name="achievementId">成就Id</param>
    public void CheckGuide(int achievementId)
    {
        if (AchievementGuide.ContainsKey(achievementId))
        {
            GuideCfg.GuideCfg gc = AchievementGuide[achievementId];
            // Here the test is >=, so a guide that was loaded because level equalled limitLevel is
            // still refused at that same level.
            if (PlayerData.playerVo.level >= gc.limitLevel)
            {
                return;
            }
            SetNextGuideID(gc.id);
        }
    }

    /// <summary>
    /// 检查是否满足玩家通过关卡，且返回主城，向服务端请求引导步骤
    /// </summary>
    /// <param name="levelId">关卡Id</param>
    public void CheckPassLevelBack(int levelId, EBattleType type)
    {
        // Non-main battle types never trigger these guides.
        if (type == EBattleType.Main)
        {
            if (PassLevelAndBackMainCityGuide.ContainsKey(levelId))
            {
                GuideCfg.GuideCfg gc = PassLevelAndBackMainCityGuide[levelId];
                if (PlayerData.playerVo.level >= gc.limitLevel)
                {
                    return;
                }
                SetNextGuideID(gc.id);
            }
        }
    }

    /// <summary>
    /// 设置下一个引导ID
    /// </summary>
    /// <param name="value">引导ID</param>
    public void SetNextGuideID(int value)
    {
        // Keeps the id as a string locally and saves it on the server, so NextGuideID and
        // BackMainCityStartGuide can read it back.
        PlayerData.playerVo.currGuide = value.ToString();
        UIRoleRequest.SaveGuide(value.ToString());
    }

    /// <summary>
    /// 根据战斗轮数变化
    /// </summary>
    public void BattleStartGuide()
    {
        HBattleMapInfo mapInfo = PureSingleton<HBattleDataMgr>.instance.mapInfo;
        if (mapInfo != null && mapInfo.battleType == EBattleType.Main && PureSingleton<HBattleDataMgr>.instance.IsBattleing)
        {
            // For example, level 1003 in round 2 builds the key "1003|2", which must equal the
            // config's levelID exactly.
            string key = mapInfo.levelId + "|" + PureSingleton<HBattleDataMgr>.instance.curRound;
            if (IntoLevelGuide.ContainsKey(key))
            {
                GuideCfg.GuideCfg gc = IntoLevelGuide[key];
                // No limitLevel test is made here beyond the constructor's filter.
                PureSingleton<UIGuidePlayMgr>.instance.StartGuide(gc);
            }
        }
    }

    /// <summary>
    /// 根据战报判断通关
    /// </summary>
    public void BattlePassLevelGuide()
    {
        HBattleMapInfo mapInfo = PureSingleton<HBattleDataMgr>.instance.mapInfo;
        // Unlike CheckPassLevelBack, a match here plays at once instead of only saving the id.
        if (mapInfo != null && mapInfo.battleType == EBattleType.Main && PassLevelGuide.ContainsKey(mapInfo.levelId))
        {
            GuideCfg.GuideCfg gc = PassLevelGuide[mapInfo.levelId];
            if (PlayerData.playerVo.level >= gc.limitLevel)
            {
                return;
            }
            PureSingleton<UIGuidePlayMgr>.instance.StartGuide(gc);
        }
    }

    /// <summary>
    /// 返回主城后检查引导
    /// </summary>
    public void BackMainCityStartGuide()
    {
        int key = 0;
        // An empty or non-numeric currGuide parses to 0 and means no guide is pending.
        int.TryParse(PlayerData.playerVo.currGuide, out key);
        if (key == 0) return;
        // A guide that is already playing is left alone, and the pending one stays stored for a
        // later call.
        if (PureSingleton<UIGuidePlayMgr>.instance.isGuidePlaying) return;
        GuideCfg.GuideCfg gc = BaseCfgHelper<GuideCfgHelper, GuideCfg.GuideCfg>.instance.GetCfg(key);
        // A config with no steps is not started, because StartGuide would finish it immediately.
        if (gc == null || gc.guideStep == null || gc.guideStep.Count == 0) return;
        PureSingleton<UIGuidePlayMgr>.instance.StartGuide(gc);
    }

    /// <summary>
    /// 获取下一个引导ID
    /// </summary>
    public int NextGuideID
    {
        get
        {
            int CurGuideID = 0;
            // Returns 0 when currGuide is empty or not a number.
            int.TryParse(PlayerData.playerVo.currGuide, out CurGuideID);
            return CurGuideID;
        }
    }

    /// <summary>
    /// 玩家等级是否已超出引导的等级限制
    /// </summary>
    private bool IsLevelLimit(GuideCfg.GuideCfg guideCfg)
    {
        return PlayerData.playerVo.level > guideCfg.limitLevel;
    }
}
