/*
 * Sends activity requests to the server. Every method first shows the waiting indicator, then
 * sends a command on the ACTIVITY module, adding a client value object when the command takes
 * arguments. Replies are handled in UIActivityReception, which may hide the indicator and stores
 * the results in UIActivityDataMgr.
 */
using System.Collections.Generic;
using LitJson;

public class UIActivityRequest
{

    // 限时寻访请求接口
    public static void GetTimeTreasure()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_CHOUKA_INFO);   // 限时寻访活动
    }

    // 请求获取活动列表
    public static void GetActivityInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_ACTIIVITY_INFO);
    }

    // 领取积分奖励
    public static void GetScoreReward(int scoreID)
    {
        UIWaiting.Show();
        UIActivityNetVo.GetScoreRewardCVo getScoreRewardCVo = new UIActivityNetVo.GetScoreRewardCVo();
        getScoreRewardCVo.scoreRewardId = scoreID;
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_SCORE_REWARD, getScoreRewardCVo);
    }

    // 寻访活动抽取 1:抽一次 2：抽十次
    public static void OnTreasure(int type)
    {
        UIWaiting.Show();
        UIActivityNetVo.ActivityTreasureCVo activityTreasureCVo = new UIActivityNetVo.ActivityTreasureCVo();
        // The type value is sent as is. The treasure logic passes the id of the one-draw or
        // ten-draw TreasureTypeCfg here.
        activityTreasureCVo.treasureType = type;
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.ACTIVITY_TREASURE, activityTreasureCVo);
    }

    /// <summary>
    /// 领取礼包
    /// </summary>
    /// <param name="giftIds">礼包列表，礼包的唯一标识</param>
    public static void GetGift(List<int> giftIds)
    {
        UIWaiting.Show();
        UIActivityNetVo.GetGiftCVo getGiftCVo = new UIActivityNetVo.GetGiftCVo();
        getGiftCVo.giftIds = giftIds;
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_GIFT, getGiftCVo);
    }
}
