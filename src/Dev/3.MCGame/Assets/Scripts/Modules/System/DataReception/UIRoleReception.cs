/*
 * Handles the Role module's server replies. The command id picks a branch, and each branch turns
 * the JSON into its reply object with Util.ToObject. Most branches that follow a user request
 * first hide the waiting indicator. They then either show a result tip and stop, or update the
 * player data singletons and post MessageCenter events so views refresh. The power and coupon
 * branches schedule a timer that sends the same request again through UIRoleRequest. The server
 * time kept by the PING branch is the base for those timer delays.
 */
using UnityEngine;
using System;
using UIRoleNetVo;
using UIFramework;
using battle;

public class UIRoleReception : NetBaseReception<UIRoleReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The integer command is cast to ERoleCmd. Ids that match no case pass through without any
        // effect.
        switch ((ERoleCmd)mCmd)
        {
            case ERoleCmd.CHONG_LIAN:
                // Hide runs before the result check, so the indicator shown by
                // UIRoleRequest.ResetConnect is cleared on success and on failure.
                UIWaiting.Hide();
                ChongLianSVo chongLianSVo = Util.ToObject<ChongLianSVo>(json);
                // A failed reconnect does not show a tip; it ends the session with a forced
                // logout.
                if (chongLianSVo.result != EResultCode.scucess)
                {
                    UILoginMgr.CompelLogout();
                    return;
                }
                try
                {
                    // In a battle scene, the server's isInBattle decides the next step. If the
                    // battle is still running locally, actorActive is set false. Otherwise the
                    // battle is started again. If the server says the player is out of battle, the
                    // client leaves the battle.
                    if (PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
                    {
                        if (chongLianSVo.isInBattle)
                        {
                            if (PureSingleton<HBattleDataMgr>.instance.IsBattleing)
                                PureSingleton<HBattleDataMgr>.instance.actorActive = false;
                            else
                                HBattleRequest.StartBattle();
                        }
                        else
                            HBattleExitUtil.ExitBattle();
                    }
                    else if (UIMainCityDataMgr.isGameing
                        && PureSingleton<UICopyDataMgr>.instance.copyInfo != null
                        && PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId == 1)//如果确定在第一关，并且还没有通关，掉线重连，直接弹出选择副本时间的面板
                    {
                        // The stage id passed here is the same nextPassMainId, which the condition
                        // has just checked to be 1. It goes with the Main battle type.
                        UICopyRequest.EnterCopy(PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId, EBattleType.Main);
                    }
                }
                catch (Exception e)
                {
                    // Any exception while resuming is logged and then ends the session, the same
                    // way a failed reconnect does.
                    OutLog.LogError(e.Message, e.StackTrace);
                    UILoginMgr.CompelLogout();
                }
                break;
            case ERoleCmd.CREATE_PLAYER:
                UIWaiting.Hide();
                PlayerCreateSvo crtSvo = Util.ToObject<PlayerCreateSvo>(json);

                // On failure the branch returns before storing player data, so AccountSuccess runs
                // only after the role exists.
                if (crtSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(crtSvo.result);
                    return;
                }

                TDGAMission.OnCompleted("创建角色");

                  
                // The base data is stored before GameInitRequest.AccountSuccess, so it is already
                // in PlayerData when that call runs.
                PureSingleton<PlayerData>.instance.SetPlayerBaseVo(crtSvo.playerBaseSVo);
                GameInitRequest.AccountSuccess();
                break;
            case ERoleCmd.PING:
                RolePingSVo svo = Util.ToObject<RolePingSVo>(json);
                // This stored server time is subtracted from the next-time values in the power and
                // coupon branches to get their timer delays.
                TimerManager.serviceTime = svo.last_packate_time;
                break;
            case ERoleCmd.NOTIFY_LOGIN_UDLINE:
                UIWaiting.Hide();
                NotifyLeaveGameSVo leaveGameSVo = Util.ToObject<NotifyLeaveGameSVo>(json);
                string leaveText = string.Empty;
                // leaveType 1 and 2 select their own text keys. Every other value, including 0,
                // gets the third key. The dialog's single button calls CompelLogout.
                if (leaveGameSVo.leaveType == 1)
                {
                    leaveText = "ui_account_login_elsewhere";
                }
                else if (leaveGameSVo.leaveType == 2)
                {
                    leaveText = "ui_server_maintenance";
                }
                else
                {
                    leaveText = "ui_enter_the_fatigue";
                }

                UIDialog.ShowOneBtn(leaveText, UILoginMgr.CompelLogout);
                break;
            case ERoleCmd.BUY_POWER_MAX:
                UIWaiting.Hide();
                BuyPowerMaxSVo bpSvo = Util.ToObject<BuyPowerMaxSVo>(json);

                if (bpSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(bpSvo.result);
                    return;
                }

                // The config row is looked up with buyPowerNum + 1 before the counter is raised.
                // For example, with buyPowerNum 2, row 3 supplies buyPow for the purchase record,
                // and then buyPowerNum becomes 3. If the two steps were swapped, row 4 would be
                // read.
                BuyCountCfg buyPowerCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyPowerNum + 1);
                TDGAUtil.OnPurchase("购买体力上限", 1, buyPowerCfg.buyPow);

                PlayerData.playerVo.buyPowerNum++;
                MessageCenter.PostMessage(EMessage.Power_Refresh);
                break;
            case ERoleCmd.REQUEST_ADD_POWER:
                // This branch does not hide the waiting indicator, because UIRoleRequest.AddPower
                // sends without showing it.
                RequestAddPowerSVo raSvo = Util.ToObject<RequestAddPowerSVo>(json);

                if (raSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(raSvo.result);
                    return;
                }

                // A next time of zero or less ends the repeating request: nothing more is
                // scheduled.
                if (raSvo.nextAddPowerTime <= 0)
                    return;

                // The long difference is cast to int, then clamped to the range 1000 to 600000.
                // Example: nextAddPowerTime 1000000 and serviceTime 999400 give 600, which is
                // raised to 1000. A gap of 900000 is lowered to 600000.
                int time = (int)(raSvo.nextAddPowerTime - TimerManager.serviceTime);
                time = Mathf.Clamp(time, 1000, 600000);

                // After the delay, SendAddPower sends REQUEST_ADD_POWER again, and its reply
                // returns to this branch. The cycle repeats as long as the server keeps returning
                // a positive time.
                TimerBaseManager<TimerManager>.instance.DoOnce(time, new Handler(SendAddPower), true);
                break;
            case ERoleCmd.ROLE_PARAM_CHANGE:
                PushRoleParamSVo prpSvo = Util.ToObject<PushRoleParamSVo>(json);
                // Each push carries one value as text. Numeric fields go through int.Parse, which
                // throws on text that is not an integer. A paramType with no case here changes
                // nothing.
                switch (prpSvo.paramType)
                {
                    case ParamChangeType.LEVEL:
                        PlayerData.playerVo.level = int.Parse(prpSvo.paramValue);
                        TDGAAccount acc = TDGAAccount.SetAccount(SDK.GetUserUnicodeID());
                        acc.SetLevel(PlayerData.playerVo.level);
                        acc.SetAccountName(PlayerData.playerVo.name);
                        PureSingleton<UIGuideDataMgr>.instance.CheckGuide();
                        // The check uses >=, so every level push at or above the Welfare module's
                        // minimum level fetches the welfare data again. dataNum is set to 5, the
                        // number of requests sent below, and receptionDataNum starts again at 0.
                        if (PlayerData.playerVo.level >= BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Welfare.ToString()).minLevel)
                        {
                            GameInitRequest.dataNum = 5;
                            GameInitRequest.receptionDataNum = 0;
                            GameInitRequest.isGettingData = true;
                            UISignRequest.GetSignInfo();
                            UISignRequest.GetFirstChargeStatus();
                            UIWelfareRequest.GetChargeInfo();
                            UIWelfareRequest.GetFundInfo();
                            UIWelfareRequest.GetExchangeInfo();
                        }
                        // The check uses ==, so activity copy info is fetched only on the push
                        // whose level equals the unlock level of one of the three copy modules.
                        if (PlayerData.playerVo.level == BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Association.ToString()).minLevel
                            || PlayerData.playerVo.level == BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Crystal.ToString()).minLevel
                            || PlayerData.playerVo.level == BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Train.ToString()).minLevel)
                        {
                            UICopyActivityRequest.GetFubenInfo();
                        }
                        MessageCenter.PostMessage(EMessage.Level_Refresh);
                        MessageCenter.PostMessage(EMessage.TeamCopy_Coupon_Refresh);
                        PureSingleton<UILevelUpMgr>.instance.SaveUpLevel();
                        break;
                    case ParamChangeType.VIP_LEVEL:
                        PlayerData.playerVo.vipLevel = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.VIPLevel_Refresh);
                        break;
                    case ParamChangeType.PLAYER_EXP:
                        PlayerData.playerVo.exp = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.Level_Refresh);
                        break;
                    case ParamChangeType.PLAYER_VIP_EXP:
                        PlayerData.playerVo.vipExp = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.VIPLevel_Refresh);
                        break;
                    case ParamChangeType.UNION_ID:
                        // The union id is stored without posting an event. GuildID_Refresh is
                        // posted only by the UNION_NAME case.
                        PlayerData.playerVo.unionId = int.Parse(prpSvo.paramValue);
                        break;
                    case ParamChangeType.UNION_NAME:
                        PlayerData.playerVo.unionName = prpSvo.paramValue;
                        MessageCenter.PostMessage(EMessage.GuildID_Refresh);
                        break;
                    case ParamChangeType.MY_GIVE_COUNT:
                        // This count goes into UIGuildDataMgr's guild data, not into playerVo.
                        PureSingleton<UIGuildDataMgr>.instance.guildData.giveCount = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.GuildGive_Refresh);
                        break;
                    case ParamChangeType.GUIDE_ID:
                        // GUIDE_ID and TITLE keep paramValue as text, without parsing.
                        PlayerData.playerVo.currGuide = prpSvo.paramValue;
                        break;
                    case ParamChangeType.TITLE:
                        PlayerData.playerVo.title = prpSvo.paramValue;
                        MessageCenter.PostMessage(EMessage.Setting_ChangeIcon);
                        break;
                    case ParamChangeType.BUY_GOLD_NUM:
                        PlayerData.playerVo.buyGoldCount = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.BuyGold_Refresh);
                        break;

                    case ParamChangeType.CREATEDAYS:
                        PlayerData.playerVo.createDays = int.Parse(prpSvo.paramValue);
                        break;

                    case ParamChangeType.CUMULATIVECHARGEVALUE:
                        PureSingleton<UIOperateDataMgr>.instance.cumulativeTopup = int.Parse(prpSvo.paramValue);
                        break;

                    case ParamChangeType.CUMULACTIVECONSUMEVALUE:
                        PureSingleton<UIOperateDataMgr>.instance.cumulativeCost = int.Parse(prpSvo.paramValue);
                        break;

                    case ParamChangeType.COOK_EXP:
                        PlayerData.playerVo.cookexp = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.CookEXP_Refresh);
                        break;
                    case ParamChangeType.COOK_LEVEL:
                        PlayerData.playerVo.cookLevel = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.CookLevel_Refresh);
                        break;
                    case ParamChangeType.BUYCOUPONCOUNTS:
                        PlayerData.playerVo.buyTeamFubenCounts = int.Parse(prpSvo.paramValue);
                        MessageCenter.PostMessage(EMessage.CookLevel_Refresh);
                        break;
                    case ParamChangeType.PAY_ITEM_COUNT:
                        // The value is appended rather than replaced, so each push adds one entry,
                        // even when the same number arrives again.
                        PlayerData.playerVo.pay_item_count.Add(int.Parse(prpSvo.paramValue));
                        break;
                    case ParamChangeType.RANKBATTLECOUNT:
                        // If JJCRankInfo is null, the pushed count is dropped.
                        if (PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo != null)
                        {
                            PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount = int.Parse(prpSvo.paramValue);
                        }
                        break;
                }
                break;
            case ERoleCmd.CHANGE_PLAYER_NAME:
                UIWaiting.Hide();
                ChangePlayerNameSVo changeNameSvo = Util.ToObject<ChangePlayerNameSVo>(json);

                // This follows the same pattern as the other user requests: hide the indicator,
                // show a tip and stop on failure, otherwise store the value and post a refresh.
                if (changeNameSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(changeNameSvo.result);
                    return;
                }

                PlayerData.playerVo.name = changeNameSvo.name;
                MessageCenter.PostMessage(EMessage.Setting_ChangeName);
                // The purchase record uses WorldRule.player_change_name as its amount.
                TDGAUtil.OnPurchase("修改名字", 1, WorldRule.player_change_name);
                break;
            case ERoleCmd.CHANGE_HEAD_ICON:
                UIWaiting.Hide();
                ChangePlayerIconSVo changeIconSvo = Util.ToObject<ChangePlayerIconSVo>(json);

                if (changeIconSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(changeIconSvo.result);
                    return;
                }

                PlayerData.playerVo.icon = changeIconSvo.icon;
                MessageCenter.PostMessage(EMessage.Setting_ChangeIcon);
                break;
            case ERoleCmd.CHANGE_TITLE:
                UIWaiting.Hide();
                ChangePlayerTitleSVo changeTitleSvo = Util.ToObject<ChangePlayerTitleSVo>(json);

                if (changeTitleSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(changeTitleSvo.result);
                    return;
                }

                PlayerData.playerVo.title = changeTitleSvo.title;
                MessageCenter.PostMessage(EMessage.Setting_ChangeIcon);
                break;
            case ERoleCmd.CHARGE_CHECK:
                UIWaiting.Hide();
                CommonResult cSvo = Util.ToObject<CommonResult>(json);
                OutLog.Log("充值服务端返回，结果码：", cSvo.result);
                // Success and error_order_id both clear the stored IAP receipt. A timeout keeps
                // the receipt and closes the Topup and DiscountActivity panels. Any other result
                // code is only logged.
                if (cSvo.result == EResultCode.scucess)
                {
                    UIDialog.Show("ui_topup_recharge_success");
                    PureSingleton<MyIAP>.instance.ClearIAPReceipt();
                }
                else if (cSvo.result == EResultCode.error_order_id)
                {
                    UIDialog.Show("ui_error_order_id");
                    PureSingleton<MyIAP>.instance.ClearIAPReceipt();
                }
                else if (cSvo.result == EResultCode.error_charge_timeout)
                {
                    UIDialog.Show("ui_charge_connection_timeout");
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Topup);
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.DiscountActivity);
                }
                break;
            case ERoleCmd.REQUEST_ADD_COUPON:
                RequestAddCouponSVo racSvo = Util.ToObject<RequestAddCouponSVo>(json);

                // This reply has no result field to check. A next time of zero or less ends the
                // coupon cycle.
                if (racSvo.nextAddCouponTime <= 0)
                    return;

                int time1 = (int)(racSvo.nextAddCouponTime - TimerManager.serviceTime);
                // The upper bound is WorldRule.addCoupon_time * 60 * 1000; with addCoupon_time 5
                // it is 300000. The lower bound of 1000 is the same as in the power branch.
                time1 = Mathf.Clamp(time1, 1000, WorldRule.addCoupon_time * 60 * 1000);

                // SendAddCoupon sends REQUEST_ADD_COUPON again, so the reply reschedules itself
                // the same way the power cycle does.
                TimerBaseManager<TimerManager>.instance.DoOnce(time1, new Handler(SendAddCoupon), true);
                break;
        }
    }

    /// <summary>
    /// These are the timer callbacks for the two repeating requests. Neither one shows the waiting
    /// indicator.
    /// </summary>
    private void SendAddPower()
    {
        UIRoleRequest.AddPower();
    }

    private void SendAddCoupon()
    {
        UIRoleRequest.AddCoupon();
    }
}
