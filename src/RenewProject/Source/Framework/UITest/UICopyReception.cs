/*
 * Dispatches every reply from the stage module by command id. Each case parses the JSON into its
 * reply object, and on success it either updates UICopyDataMgr or posts a UI message. On failure
 * it shows the result code as a tip. The star-reward and reset handlers also parse clientJson, the
 * client's own request, to find out which index or stage the reply refers to. Stage info replies
 * also move the game's startup sequence forward while it is running. A command id with no matching
 * case does nothing.
 */
using System.Collections.Generic;
using battle;
using Debug = UnityEngine.Debug;

/// <summary>
/// 副本协议接收
/// </summary>
public class UICopyReception : NetBaseReception<UICopyReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay stays up while the startup requests are running, and is hidden after
        // any reply otherwise.
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }

        switch ((ECopyCmd)mCmd)
        {
            case ECopyCmd.ENTER_FUBEN:
                OutLog.BattleLog(string.Format("-----返回：请求进入副本;EnterFuBenCVo:{0}", json));
                var enterFuben = Util.ToObject<UICopyNetVo.EnterFubenSVo>(json);
                if (enterFuben.result == EResultCode.scucess)
                {
                    //当前通关id==1；表示没有通过新手关卡=>跳过预编辑=》直接进入
                    if (PureSingleton<UICopyDataMgr>.instance.copyInfo != null && PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId == 1)
                    {
                        // The battle starts with an empty list, without going through team
                        // editing.
                        HBattleRequest.EnterBattleScene(EBattleType.Main, new List<long>());
                    }
                    else
                    {
                        MessageCenter.PostMessage(EMessage.Open_View, new object[] {UIFramework.EPanelID.PresetTeam});
                    }
                }
                else
                {
                    NetResultCode.TipResult(enterFuben.result);
                }
                break;
            case ECopyCmd.REFESH_BRANCH://刷新支线关卡
                var refeshData = Util.ToObject<UICopyNetVo.BranchRefeshSVo>(json);
                if (refeshData.result == EResultCode.scucess)
                {
                    PureSingleton<UICopyDataMgr>.instance.RefreshBranch();
                }
                else
                {
                    NetResultCode.TipResult(refeshData.result);
                }
                break;
            case ECopyCmd.GET_FUBEN_INFO://请求副本信息
                var fubenInfo = Util.ToObject<UICopyNetVo.FubenInfoSVo>(json);
                // This stores the info first, which also posts Copy_Update_Data, and only then
                // continues the startup sequence.
                PureSingleton<UICopyDataMgr>.instance.SetCopyInfo(fubenInfo);
                //初始化请求
                if (GameInitRequest.isInitRequest)
                    GameInitRequest.Reception();
                break;
            case ECopyCmd.FUBEN_SWEEP://副本扫荡
                var fubenSweep = Util.ToObject<UICopyNetVo.FubenSweepSVo>(json);
                if (fubenSweep.result == EResultCode.scucess)
                {
                    PureSingleton<UIGetRewardMgr>.instance.ShowReward(fubenSweep.myReward);
                }
                else
                {
                    NetResultCode.TipResult(fubenSweep.result);
                }
                break;
            case ECopyCmd.GET_STAR_REWARD://领取主线副本宝箱奖励
                var getStarRewardSvo = Util.ToObject<UICopyNetVo.GetStarRewardSVo>(json);
                if (getStarRewardSvo.result == EResultCode.scucess)
                {
                    PureSingleton<UIGetRewardMgr>.instance.ShowReward(getStarRewardSvo.resultVo);
                    //刷新数据
                    var cVo = Util.ToObject<UICopyNetVo.GetStarRewardCVo>(clientJson);
                    PureSingleton<UICopyDataMgr>.instance.SetStarRewrdIsGet(cVo.rewardIndex);
                }
                else
                {
                    NetResultCode.TipResult(getStarRewardSvo.result);
                }
                break;
            case ECopyCmd.RESET_FUBEN:
                var resetSvo = Util.ToObject<CommonResult>(json);
                if (resetSvo.result == EResultCode.scucess)
                {
                    var cVo = Util.ToObject<UICopyNetVo.ResetFubenCVo>(clientJson);
                    // Removing the stage id from finishedList marks it as not finished, and the
                    // branch list is then refreshed.
                    PureSingleton<UICopyDataMgr>.instance.copyInfo.finishedList.Remove(cVo.fubenId);
                    MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                }
                else
                {
                    NetResultCode.TipResult(resetSvo.result);
                }
                break;
            case ECopyCmd.BUY_FUBEN_COUNTS:
                var buyFubenSvo = Util.ToObject<UICopyNetVo.BuyFubenCountsSVo>(json);
                if (buyFubenSvo.result == EResultCode.scucess)
                {
                    // Updating buyNum changes buyCountDiamon, so the next purchase shows the new
                    // price.
                    PureSingleton<UICopyDataMgr>.instance.copyInfo.buyNum = buyFubenSvo.currBuyFubenCounts;
                    PureSingleton<UICopyDataMgr>.instance.copyInfo.canFinihsNum = buyFubenSvo.canFinishCounts;
                    MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
                }
                else
                {
                    NetResultCode.TipResult(buyFubenSvo.result);
                }
                break;
            case ECopyCmd.BUY_SWEEP_COUPON:
                var sVo = Util.ToObject<CommonResult>(json);
                if (sVo.result == EResultCode.scucess)
                {
                    MessageCenter.PostMessage(EMessage.Copy_On_Buy_ClearCard);
                    UIDialog.Show("ui_buy_success");
                }
                else
                    NetResultCode.TipResult(sVo.result);
                break;
        }
    }
}
