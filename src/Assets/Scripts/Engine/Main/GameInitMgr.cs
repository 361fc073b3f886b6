/*
 * Holds static startup and per-frame routines for the game session. Init runs once: it binds a
 * reception class to each network module, initializes UILogicManager and schedules a repeating
 * connectivity check. Update is called every frame by Engine.Update. It advances the connection
 * and level-loading managers, then keeps the estimated server clock and the ping timer running.
 */
using UnityEngine;

public abstract class GameInitMgr
{
    /// <summary>
    /// Seconds accumulated since the last ping.
    /// </summary>
    private static float _timeNum = 0f;
    private static bool isInit = false;
    public static void Init()
    {
        // Later calls return here, so the modules are never registered twice.
        if (isInit)
        {
            return;
        }
        isInit = true;
        // Each line pairs a reception type with the ENetModule id whose messages it handles.
        NetBaseReception<UIAccountReception>.Init(ENetModule.Account);
        NetBaseReception<UiChatReception>.Init(ENetModule.Chat);
        NetBaseReception<UICardReception>.Init(ENetModule.Card);
        NetBaseReception<UIRoleReception>.Init(ENetModule.Role);
        NetBaseReception<UIBagReception>.Init(ENetModule.Bag);
        NetBaseReception<UICopyReception>.Init(ENetModule.Copy);
        NetBaseReception<UIJJCReception>.Init(ENetModule.JJC);
        NetBaseReception<UIEquipReception>.Init(ENetModule.Equipment);
        NetBaseReception<HBattleReception>.Init(ENetModule.Battle);
        NetBaseReception<UIFriendReception>.Init(ENetModule.FRIEND);
        NetBaseReception<UIEmailReception>.Init(ENetModule.EMAIL);
        NetBaseReception<UISignReception>.Init(ENetModule.QIANDAO);
        NetBaseReception<UIMiningReception>.Init(ENetModule.MINING);
        NetBaseReception<UIShopReception>.Init(ENetModule.SHOP);
        NetBaseReception<UIWelfareReception>.Init(ENetModule.WELFARE);
        NetBaseReception<UITaskReception>.Init(ENetModule.TASK);
        NetBaseReception<UIActivityReception>.Init(ENetModule.ACTIVITY);
		NetBaseReception<UIGuildReception>.Init(ENetModule.UNION);
		NetBaseReception<UITrainingCampReception>.Init(ENetModule.TRAINING_CAMP);
		NetBaseReception<UIMiracleReception>.Init(ENetModule.MIRACLE);
		NetBaseReception<UIEscortReception>.Init(ENetModule.CONVOY);
		NetBaseReception<UICopyActivityReception>.Init(ENetModule.ACTIVITY_FUBEN);
		NetBaseReception<UIOperateReception>.Init(ENetModule.OPERACTIVITIES);
        NetBaseReception<UIWorkShopReception>.Init(ENetModule.WORK_SHOP);
        NetBaseReception<UITeamCopyReception>.Init(ENetModule.TEAM_FUBEN);
        NetBaseReception<UIBlessReception>.Init(ENetModule.BLESS);
        NetBaseReception<UIJJCRankReception>.Init(ENetModule.RANK_ARENA);
        NetBaseReception<UIEvaluateReception>.Init(ENetModule.EVALUATE);
        UILogicManager.Instance.InitManager();        
        // CheckInternetReachability is scheduled to repeat with an interval of 1000.
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, CheckInternetReachability);
    }

    public static void Update()
    {
        GameConnect.Update();
        PureSingleton<LoadLevelMgr>.instance.Update();

        PingSynchronization();
    }

    /// <summary>
    /// 检查是否联网
    /// </summary>
    public static void CheckInternetReachability()
    {
        // A relogin is only attempted during gameplay, when the device reports no network and no
        // reconnect is already running.
        if (UIMainCityDataMgr.isGameing)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (!GameConnect.isResetConnect)
                    GameConnect.Relogin();
            }
        }
    }

    //与服务器时间同步
    private static void PingSynchronization()
    {
        // Advances the local server-time estimate in milliseconds. A frame of 0.016 s adds 16.
        TimerManager.serviceTime += (long)(RealTime.deltaTime * 1000);
        _timeNum += RealTime.deltaTime;
        // PingTime is 15 seconds. The counter resets before the connection check, so a skipped
        // ping waits another full 15 seconds.
        if (_timeNum > EngineRule.PingTime)
        {
            _timeNum = 0;
            // No ping is sent while reconnecting or disconnected. This needs GameSocket.Instance
            // to exist.
            if (GameConnect.isResetConnect || !GameSocket.Instance.Connected())
            {
                return;
            }
            UIRoleRequest.Ping();
        }
    }
}
