
/// <summary>
/// Static senders for the operations module: each shows UIWaiting and then sends one OperateCmd
/// message on ENetModule.OPERACTIVITIES, with a CVo payload or null when the request has no
/// parameter. The replies come back through UIOperateReception, which hides the indicator and
/// updates UIOperateDataMgr. The activity ids passed here, 1 and 2 for cumulative and 4 and 5 for
/// festival, are the same ones UIOperateDataMgr checks.
/// </summary>
public class UIOperateRequest
{

    //获取七日信息
    public static void GetSevenAtiveActivty()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.SEVENATIVEACTIVTY, null);
    }

    //领取七日奖励
    public static void GetSevenAticeReward(int type)
    {
        UIWaiting.Show();
        UIOperateNetVo.GetSevenativeRewardCVo Info = new UIOperateNetVo.GetSevenativeRewardCVo();
        Info.type = type;
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.GETSEVENACTIVITYREWARD, Info);

    }

    //获取月卡
    public static void GetCard()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.MOTHCARDACTIVITY, null);
    }

    //获取月卡礼包(0--月卡礼包 1--至尊卡礼包)
    public static void GetCardReward(int type)
    {
        UIWaiting.Show();
        UIOperateNetVo.GetMECardCVo Info = new UIOperateNetVo.GetMECardCVo();
        Info.getType = type;
        // A successful reply does not update the card locally; it triggers GetCard so fresh info
        // replaces cardVo.
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.GETMECARD, Info);

    }

    //获取累积活动信息(1--累积充值 2--累积消费)
    public static void GetCumulativeInfo(int id)
    {
        UIWaiting.Show();
        UIOperateNetVo.CumulativeActivitysCVo Info = new UIOperateNetVo.CumulativeActivitysCVo();
        Info.activityId = id;
        // The reply overwrites cumulativeVo as a whole, so the last id requested decides which
        // activity the stored info describes.
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.CUMULATIVEACTIVTY, Info);

    }

    //领取累积活动奖励(1--累积充值 2--累积消费)
    public static void GetCumulativeReward(int activeID, int id)
    {
        UIWaiting.Show();
        UIOperateNetVo.GetCumulativeRewardCVo Info = new UIOperateNetVo.GetCumulativeRewardCVo();
        Info.activityId = activeID;
        Info.id = id;
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.GETCUMULATIVEREWARD, Info);

    }

    //领取活动奖励(4--节日庆典 5--兑换中心)
    public static void GetFestivalativeReward(int activeID, int id)
    {
        UIWaiting.Show();
        UIOperateNetVo.GetFestivalativeRewardCVo Info = new UIOperateNetVo.GetFestivalativeRewardCVo();
        Info.activityId = activeID;
        // Set before sending, so the value is in place when the reply arrives; activity 5 leaves
        // it alone. Example: (4, 12) stores 12, and a later (5, 3) still leaves 12.
        if (Info.activityId == 4) { PureSingleton<UIOperateDataMgr>.instance.exchangeIndex = id; }
        Info.id = id;
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.FESTIVALACTIVITYREWARD, Info);

    }

    //节日庆祝活动信息(4--收集 5--购买)
    public static void GetFestivalActivitysInfo(int id)
    {
        UIWaiting.Show();
        UIOperateNetVo.FestivalActivitysCVo Info = new UIOperateNetVo.FestivalActivitysCVo();
        Info.activityId = id;
        // As with the cumulative info, the reply replaces festivalVo, and its activityId later
        // picks which view a reward reply refreshes.
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.FESTIVALACTIVITY, Info);

    }

    //领取兑换活动奖励
    public static void GetCodeReward(string code)
    {
        UIWaiting.Show();
        UIOperateNetVo.GetRedeemCodeRewardCVo Info = new UIOperateNetVo.GetRedeemCodeRewardCVo();
        Info.code = code;
        // The reply is only checked for its result code and shows a dialog on success.
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.GETREDEEMCODEREWARD, Info);
    }
}
