/*
 * Moves the game into a battle. StartLoad frees UI panels, asset bundles and unused assets, then
 * runs the Loading coroutine. Loading opens the loading view, loads the Battle scene, and preloads
 * cards, icons, skill resources and effects through HBattleResCache. It then places the map and
 * weather objects and finally builds the map for the battle type. Each stage posts a progress
 * value and waits one frame. PlotLoad is a separate route for the plot editor that builds its own
 * map data with empty teams.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIFramework;
using battle;

public class HBattleLoadMgr : PureSingleton<HBattleLoadMgr>
{
    public static void StartLoad()
    {
        // The cleanup runs before the coroutine starts, so resources preloaded for the battle are
        // not released by it.
        UIManager.Instance.DestoryAllPanel(true);
        PureSingleton<AssetBundleLoad>.instance.UnloadAllAssetBundle();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        Engine.Instance.StartCoroutine(Loading());
    }

    private static IEnumerator Loading()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoadingScene);
        ChangeLoading(0); yield return 0;

        PureSingleton<UIMainCityUtil>.instance.IsInBattle = true;
        Application.LoadLevel("Battle");
        ChangeLoading(10); yield return 0;

        PureSingleton<MapPassageCfgHelper>.instance.GetCfg(mapInfo.mapCfg.dynamicMap);
        ChangeLoading(20); yield return 0;

        // Our cards get models, half-body icons and skills preloaded; enemies get models and
        // skills only.
        mapInfo.roleList.ForEach(actorInfo => { HBattleResCache.LoadCard(actorInfo.Model()); });
        ChangeLoading(30); yield return 0;
        mapInfo.enemyList.ForEach(actorInfo => { HBattleResCache.LoadCard(actorInfo.Model()); });
        ChangeLoading(40); yield return 0;

        mapInfo.roleList.ForEach(actorInfo => { HBattleResCache.LoadIcon(actorInfo.HalfBody()); });
        ChangeLoading(50); yield return 0;

        mapInfo.roleList.ForEach(actorInfo => { PureSingleton<HSkillCacheMgr>.instance.CacheAllSkillResource(actorInfo); });
        ChangeLoading(60); yield return 0;
        mapInfo.enemyList.ForEach(actorInfo => { PureSingleton<HSkillCacheMgr>.instance.CacheAllSkillResource(actorInfo); });
        ChangeLoading(70); yield return 0;

        EffectResources().ForEach(effect => { HBattleResCache.LoadFx(effect); });
        ChangeLoading(80); yield return 0;

        GameObject mapPrefab = HBattleResCache.LoadMapPrefab(mapInfo.mapCfg.staticMap);
        // A missing map or weather prefab is only logged, and the load still goes on to 100% and
        // CreateMap.
        if (mapPrefab)
        {
            GameObject mapGo = GameObject.Instantiate(mapPrefab) as GameObject;
            mapGo.name = "MapObject";
        }
        else
        {
            OutLog.LogError("加载地图报错，请检查");
        }
        ChangeLoading(90); yield return 0;

        GameObject weatherPrefab = HBattleResCache.LoadWeatherFx(mapInfo.weatherCfg.fx);
        if (weatherPrefab)
        {
            PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo = GameObject.Instantiate(weatherPrefab) as GameObject;
        }
        else
        {
            OutLog.LogError("加载天气报错，请检查");
        }

        ChangeLoading(100); yield return 0;

        HBattleMapCreateUtil.CreateMap(mapInfo.battleType);
    }

    private static void ChangeLoading(int value)
    {
        // value is a percentage: 30 posts 0.3 and the label "loading 30%".
        MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, (float)value / 100, string.Format("loading {0}%", value));
    }

    /// <summary>
    /// 剧情编辑器加载
    /// </summary>
    public static IEnumerator PlotLoad(int mapId)
    {
        // Builds a minimal init message on the requested map: side 0 as our army and side 1 as the
        // enemy, each with one empty card group.
        SettingData.InitSystemSet();

        BattleInitPushSVo battleInitVo = new BattleInitPushSVo()
        {
            ourarmy = new BattleGroupSVo()
            {
                groupId = 0,
                cardSVos = new List<BattleWageCardVo>() 
                { 
                    new BattleWageCardVo()
                    {
                        cardSVos = new List<BattleCardVo>()
                    }
                }
            },
            enemy = new BattleGroupSVo()
            {
                groupId = 1,
                cardSVos = new List<BattleWageCardVo>() 
                { 
                    new BattleWageCardVo()
                    {
                        cardSVos = new List<BattleCardVo>()
                    }
                }
            },
            battleSceneId = mapId
        };

        // The weather is drawn at random from the map config. The map data is stored before the
        // prefab loads below, which read mapInfo.
        battleInitVo.weatherId = battleInitVo.mapCfg.RandomWeather;
        PureSingleton<HBattleDataMgr>.instance.mapInfo = new HBattleMapInfo(battleInitVo);

        // This route does not load the Battle scene or show progress; it builds the map in
        // whatever scene is current.
        GameObject mapPrefab = HBattleResCache.LoadMapPrefab(mapInfo.mapCfg.staticMap);
        GameObject mapGo = GameObject.Instantiate(mapPrefab) as GameObject;
        mapGo.name = "MapObject";
        yield return 0;

        GameObject weatherPrefab = HBattleResCache.LoadWeatherFx(mapInfo.weatherCfg.fx);
        PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo = GameObject.Instantiate(weatherPrefab) as GameObject;
        yield return 0;

        PureSingleton<MapPassageCfgHelper>.instance.GetCfg(mapInfo.mapCfg.dynamicMap);
        yield return 0;

        HBattleMapCreateUtil.CreateMap(EBattleType.PlotEditor);

        // After the map is created, only the HP and damage panels are opened.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleActorHp);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleDamage);
    }

    static string[] EffectResources()
    {
        return new string[] { "FX_1_2bei", "FX_sheng_shan", "FX_sheng_jiang", "FX_shuxing02", "FX_shuxing03", "FX_shuxing04", "FX_shuxing05", "FX_shuxing06", "FX_shuxing07", "FX_shuxing09", "FX_shuxing10", "FX_shuxing11" };
    }

    /// <summary>
    /// Read anew on each access, so it reflects whatever HBattleDataMgr holds at that moment,
    /// including the value PlotLoad assigns.
    /// </summary>
    static HBattleMapInfo mapInfo
    {
        get
        {
            return PureSingleton<HBattleDataMgr>.instance.mapInfo;
        }
    }
}
