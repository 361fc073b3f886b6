/*
 * Loads player data in two rounds after the account is accepted. AccountSuccess tears down the UI,
 * loads the Main scene and sends the first round of requests. Each reply is expected to call
 * Reception, which moves the loading bar and calls Finish when the count reaches requestNum.
 * Finish hides loading, marks the player in game and sends a second round, counted by
 * ReceptionData against dataNum. It schedules that round again for the next 04:00 server time,
 * then shows the world-view intro or enters the main city.
 */
using battle;
using System;
using UIFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

// 游戏初始化请求
public class GameInitRequest
{
    /// <summary>
    /// Number of Reception calls that completes the first round; the check is an exact equality, so
    /// calls past this number do not run Finish again.
    /// </summary>
    static int requestNum = 10;
    static int receptionNum;
    /// <summary>
    /// Starting value only; GetData overwrites it with 22 or 20 before each second round.
    /// </summary>
    internal static int dataNum = 15;
    internal static int receptionDataNum;

    // 是否正在获取数据
    public static bool isGettingData { get; set; }

    // 是否正在初始化请求
    public static bool isInitRequest { get; private set; }
    /// <summary>
    /// 账户验证成功后的处理
    /// </summary>
    public static void AccountSuccess()
    {
        UIManager.Instance.DestoryAllPanel(true);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoadingScene);
        PureSingleton<UIMainCityUtil>.instance.IsInBattle = false;
        SceneManager.LoadScene("Main");
        InitRequest();
    }

    // 初始化请求
    public static void InitRequest()
    {
        isInitRequest = true;
        // Reset so a repeated InitRequest counts its replies from zero.
        receptionNum = 0;

        UIAccountRequest.SetLanguage(SettingData.setting.langulage);

        UIRoleRequest.Ping();

        // 请求卡牌
        UICardRequest.RequestCardList();

        // 请求背包
        UIBagRequest.RequestGoodsList();

        // 请求装备
        UIEquipRequest.RequestEquipList();


        // 请求副本信息
        UICopyRequest.GetCopyInfo();
        // 请求竞技场信息
        UIJJCRequest.GetArenaInfo();
        //请求聊天
        UIChatRequest.GetChatList();
        //请求押送
        UIEscortRequest.GetConvoyInfo();
        // 请求副本活动次数
        UICopyActivityRequest.GetFubenInfo();

        // 请求七日信息
        UIOperateRequest.GetSevenAtiveActivty();
        UIActivityRequest.GetTimeTreasure();
    }

    public static void Reception()
    {
        receptionNum++;
        ChangeLoading(receptionNum);
        // Example: with requestNum 10, the tenth reply sets the bar to 100% and runs Finish.
        if (receptionNum == requestNum)
        {
            Finish();
        }
    }

    public static void ReceptionData()
    {
        receptionDataNum++;
        // When the count reaches dataNum, the waiting indicator shown by GetData is hidden and
        // isGettingData goes false.
        if (receptionDataNum == dataNum)
        {
            isGettingData = false;
            UIWaiting.Hide();
        }
    }

    // 请求全部结束
    static void Finish()
    {
        // 关闭界面
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoadingScene);
        isInitRequest = false;
        receptionDataNum = 0;
        UIMainCityDataMgr.isGameing = true;

        //全局请求数据
        GetData();

        //计算4点刷新
        DateTime now = TimerUtils.GetServerTime();
        // Example: server time 02:30 gives 04:00 the same day; 10:00 gives 04:00 the next day.
        // AddDays handles month and year rollover.
        DateTime nextTime = (now.Hour < 4) ? new DateTime(now.Year, now.Month, now.Day, 4, 0, 0) : new DateTime(now.AddDays(1d).Year, now.AddDays(1d).Month, now.AddDays(1d).Day, 4, 0, 0);
        // Milliseconds until the refresh: 02:30 to 04:00 is 5400 s, which is 5400000 ms.
        int refreshTime = (int)((nextTime - now).TotalSeconds * 1000);

        // Drops any earlier GetData timer so a second Finish does not leave two refreshes pending.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(GetData);
        TimerBaseManager<TimerManager>.instance.DoOnce(refreshTime, GetData);

        // 判断是否显示世界观
        if (PureSingleton<UICopyDataMgr>.instance.copyInfo != null && PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId == 1)
        {
            if (WeltanschauungLogic.Show())
            {
                // Auto-skips after 32300 ms. The intro's close button calls the same method, which
                // removes this timer.
                TimerBaseManager<TimerManager>.instance.DoOnce(32300, SkipWeltanschauung);
            }
            else
            {
                // If the intro prefab fails to load, the player goes straight into the first copy.
                SkipWeltanschauung();
            }
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
            // 进入主场景
            UIRoleRequest.EnterMainScene();
        }
    }

    //全局请求数据
    static void GetData()
    {
        UIWaiting.Show();
        isGettingData = true;
        receptionDataNum = 0;

        // Guild members get two extra guild requests, so 22 replies are expected instead of 20.
        if (PlayerData.playerVo.unionId != 0)
        {
            dataNum = 22;
            //公会事件
            UIGuildRequest.GetEventList();
            UIGuildRequest.GetApplyList();
        }
        else
        {
            dataNum = 20;
        }


        //请求奇迹
        UIMiracleRequest.GetMiracleInfo();

        //请求好友
        UIFriendRequest.GetFriendList();
        UIFriendRequest.AcceptFriend();

        //请求邮箱
        UIEmailRequest.GetEmailList();

        UISignRequest.GetSignInfo();
        UISignRequest.GetFirstChargeStatus();

        UIMiningRequest.GetMiningInfo();

        // VIP礼包使用记录
        UIShopRequest.GetVipGiftRecord();
        // 请求成就活动
        UITaskRequest.GetTaskList(TaskType.Achievement);
        // 请求新手福利
        UITaskRequest.GetTaskList(TaskType.NoviceWelfare, true);
        //请求日常
        UITaskRequest.GetTaskList(TaskType.EveryDay);
        //请求活动任务
        UIActivityRequest.GetActivityInfo();

        UIOperateRequest.GetCumulativeInfo(1);

        UIOperateRequest.GetCumulativeInfo(2);

        UIOperateRequest.GetFestivalActivitysInfo(4);

        UIOperateRequest.GetFestivalActivitysInfo(5);

        UIWelfareRequest.GetChargeInfo();

        UIWelfareRequest.GetFundInfo();

        UIWelfareRequest.GetExchangeInfo();

        UIJJCRankRequest.GetRankArenaInfo();
    }

    /// <summary>
    /// 跳过世界观
    /// </summary>
    public static void SkipWeltanschauung()
    {
        // Removing the handler stops the 32300 ms timer from skipping a second time after a click.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SkipWeltanschauung);
        WeltanschauungLogic.Destroy();
        // 进入主场景
        UIRoleRequest.EnterMainScene();
        UICopyRequest.EnterCopy(PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId, EBattleType.Main);
    }

    // 更改loding进度
    static void ChangeLoading(int value)
    {
        // Example: 5 of 10 replies gives 0.5 and the text "loading 50.00%".
        float percent = (float)value / requestNum;
        MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, percent, string.Format("loading {0:F}%", percent * 100));
    }
}
