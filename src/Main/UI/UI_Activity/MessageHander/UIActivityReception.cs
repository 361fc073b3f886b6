/// <summary>
/// 活动相关的网络消息接收类
/// </summary>
public class UIActivityReception : NetBaseReception<UIActivityReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting indicator is hidden only outside the game-init phase and only for commands
        // numbered below ECmdLoginRegStart. During init, or for commands at or above that value,
        // it is left as it is.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }

        switch ((ActivityCmd)mCmd)
        {
            case ActivityCmd.GET_ACTIIVITY_INFO:
                {
                    // The activity list reply is stored in the data manager. If init data is being
                    // gathered, GameInitRequest is also told that this reply arrived.
                    UIActivityNetVo.RandomActivityInfoSvo activityInfoSvo = Util.ToObject<UIActivityNetVo.RandomActivityInfoSvo>(json);

                    PureSingleton<UIActivityDataMgr>.instance.SetRandomActivity(activityInfoSvo);

                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }

                break;

            case ActivityCmd.GET_CHOUKA_INFO:
                {
                    UIActivityNetVo.LimitTimeActivitySVo activitySvo = Util.ToObject<UIActivityNetVo.LimitTimeActivitySVo>(json);
                    PureSingleton<UIActivityDataMgr>.instance.SetLimitTimeData(activitySvo);

                    // Outside the init request, the reply opens the TimeActivity panel.
                    // GameInitRequest.Reception runs in both cases.
                    if (!GameInitRequest.isInitRequest)
                    {
                        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.TimeActivity);
                    }
                    GameInitRequest.Reception();
                }
                break;
            case ActivityCmd.ACTIVITY_TREASURE:
                {
                    UIActivityNetVo.ActivityTreasureSVo activityTreasureSVO = Util.ToObject<UIActivityNetVo.ActivityTreasureSVo>(json);

                    // A non-zero result is a failure. Its code is shown as a tip and the method
                    // returns, so no data changes and no panel opens.
                    if (activityTreasureSVO.result != 0)
                    {
                        NetResultCode.TipResult(activityTreasureSVO.result);
                        return;
                    }

                    // On success the short SetLimitTimeData overload replaces only rank, score and
                    // ranking list. The Treasure panel then opens with the whole reply as its
                    // data.
                    PureSingleton<UIActivityDataMgr>.instance.SetLimitTimeData(activityTreasureSVO.myRank, activityTreasureSVO.myScore, activityTreasureSVO.rands);
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Treasure, new UIFramework.PanelData(activityTreasureSVO));

                    break;
                }
            case ActivityCmd.GET_SCORE_REWARD:
                {
                    UIActivityNetVo.GetScoreRewardSVo rewardSvo = Util.ToObject<UIActivityNetVo.GetScoreRewardSVo>(json);

                    if (rewardSvo.result != 0)
                    {
                        NetResultCode.TipResult(rewardSvo.result);
                        return;
                    }

                    // Adds the reward id to the claimed list. The manager then posts
                    // Activity_GetScoreReward, which the open treasure panel uses to rebuild its
                    // reward view.
                    PureSingleton<UIActivityDataMgr>.instance.OnGetScoreReward(rewardSvo.scoreRewardId);
                    break;
                }
            case ActivityCmd.PUSH_ACTIIVITY_INFO:
                {
                    // A server-pushed activity list goes through the same setter as the requested
                    // one, but with no init-phase bookkeeping.
                    UIActivityNetVo.RandomActivityInfoSvo activityInfoSvo = Util.ToObject<UIActivityNetVo.RandomActivityInfoSvo>(json);
                    PureSingleton<UIActivityDataMgr>.instance.SetRandomActivity(activityInfoSvo);
                }
                break;
            default:
                break;
        }
    }
}
