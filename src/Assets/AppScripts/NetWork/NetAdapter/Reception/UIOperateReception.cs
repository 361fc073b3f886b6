
/// <summary>
/// Dispatches the operations module's server replies: the command number is cast to OperateCmd, the
/// JSON body is turned into the matching SVo with Util.ToObject, and the result is handed to
/// UIOperateDataMgr, which posts the UI messages. Claim and reward replies carry a result code; a
/// nonzero code shows a NetResultCode tip and returns before any state changes. While the game's
/// startup requests are running, the seven-day reply advances GameInitRequest.Reception, and the
/// cumulative and festival replies advance GameInitRequest.ReceptionData.
/// </summary>
public class UIOperateReception : NetBaseReception<UIOperateReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        OperateCmd cmd = (OperateCmd)mCmd;
        // Hides the waiting indicator that each UIOperateRequest call shows, but only when neither
        // init flag is set and the raw command number is below ECmdLoginRegStart; this runs before
        // the switch, so unknown commands hide it as well.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart) UIWaiting.Hide();
        switch (cmd)
        {
            case OperateCmd.SEVENATIVEACTIVTY://七天活动活动信息
                UIOperateNetVo.SevenActivitysSVo sevenInfo = Util.ToObject<UIOperateNetVo.SevenActivitysSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.GetSevenInfo(sevenInfo);
                // Called after the state is stored, so the init sequence moves on with the
                // seven-day data already in place.
                if (GameInitRequest.isInitRequest) GameInitRequest.Reception();
                break;
            case OperateCmd.GETSEVENACTIVITYREWARD://七天活动活动领取奖励信息
                CommonResult sevenResult = Util.ToObject<CommonResult>(json);
                // On failure GetSevenReward is skipped, so the current day stays in
                // hasNotGetReward and the red point is not rechecked.
                if (sevenResult.result != 0)
                {
                    NetResultCode.TipResult(sevenResult.result);
                    return;
                }
                UIDialog.Show("ui_mail_GetSuccess");
                PureSingleton<UIOperateDataMgr>.instance.GetSevenReward();
                break;
            case OperateCmd.MOTHCARDACTIVITY://月卡活动信息
                UIOperateNetVo.MECardActivitysSVo cardInfo = Util.ToObject<UIOperateNetVo.MECardActivitysSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.GetCardInfo(cardInfo);
                break;
            case OperateCmd.CUMULATIVEACTIVTY://累积活动活动信息
                UIOperateNetVo.CumulativeActivitysSVo cumulativeInfo = Util.ToObject<UIOperateNetVo.CumulativeActivitysSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.GetCumulativeActivitysInfo(cumulativeInfo);
                if (GameInitRequest.isGettingData) GameInitRequest.ReceptionData();
                break;
            case OperateCmd.FESTIVALACTIVITY://节日活动信息
                UIOperateNetVo.FestivalActivitysSVo buyInfo = Util.ToObject<UIOperateNetVo.FestivalActivitysSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.GetFestivalActivitysInfo(buyInfo);
                if (GameInitRequest.isGettingData) GameInitRequest.ReceptionData();
                break;
            // Purchase pushes carry no result code and are applied directly.
            case OperateCmd.BUYMECARD:
                UIOperateNetVo.BuyMECardSVo buyState = Util.ToObject<UIOperateNetVo.BuyMECardSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.PushCard(buyState);
                break;
            case OperateCmd.GETMECARD:
                CommonResult GetR = Util.ToObject<CommonResult>(json);
                // A nonzero code stops here, so neither the card re-request nor the red-point
                // check is posted.
                if (GetR.result != 0)
                {
                    NetResultCode.TipResult(GetR.result);
                    return;
                }
                // A successful claim re-requests the card info instead of editing it locally; the
                // red-point check is posted now, before that info comes back.
                UIOperateRequest.GetCard();
                MessageCenter.PostMessage(EMessage.RedPoint_MonthCard_Check);
                break;
            case OperateCmd.GETCUMULATIVEREWARD:
                UIOperateNetVo.GetCumulativeRewardSVo getRewardInfo = Util.ToObject<UIOperateNetVo.GetCumulativeRewardSVo>(json);
                if (getRewardInfo.result != 0)
                {
                    NetResultCode.TipResult(getRewardInfo.result);
                    return;
                }
                PureSingleton<UIOperateDataMgr>.instance.GetCumulativeReward(getRewardInfo);
                break;
            case OperateCmd.FESTIVALACTIVITYREWARD:
                UIOperateNetVo.GetFestivalativeRewardSVo getFestivalRewardInfo = Util.ToObject<UIOperateNetVo.GetFestivalativeRewardSVo>(json);
                if (getFestivalRewardInfo.result != 0)
                {
                    NetResultCode.TipResult(getFestivalRewardInfo.result);
                    return;
                }
                PureSingleton<UIOperateDataMgr>.instance.GetFestivalativeReward(getFestivalRewardInfo);
                break;
            case OperateCmd.PUSH_ACTIVITY_STATUS:
                UIOperateNetVo.PushActivityStatusSVo pushStatus = Util.ToObject<UIOperateNetVo.PushActivityStatusSVo>(json);
                PureSingleton<UIOperateDataMgr>.instance.PushActivityStatus(pushStatus);
                break;
            // A redeem code only shows the success dialog; no stored activity state changes.
            case OperateCmd.GETREDEEMCODEREWARD:
                CommonResult getCodeResult = Util.ToObject<CommonResult>(json);
                if (getCodeResult.result != 0)
                {
                    NetResultCode.TipResult(getCodeResult.result);
                    return;
                }
                UIDialog.Show("ui_mail_GetSuccess");
                break;
            // Commands not listed are ignored after the possible indicator hide above.
            default:
                break;
        }
    }
}
