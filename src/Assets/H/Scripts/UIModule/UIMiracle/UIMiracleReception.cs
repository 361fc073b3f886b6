/*
 * Handles server replies for the miracle module. Each message first hides the waiting overlay
 * unless initial data loading is in progress. The command then picks a branch that deserializes
 * the JSON into its reply type. On failure the branch shows the result tip; otherwise it updates
 * UIMiracleDataMgr or opens a view. A successful kill reply starts a miracle battle, while a
 * declined fight stores the new cooldown.
 */
using UnityEngine;
using UIFramework;
public class UIMiracleReception : NetBaseReception<UIMiracleReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Outside initial loading, any reply whose command is below the login range closes the
        // overlay that the request methods show.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
            UIWaiting.Hide();
        switch ((MiracleCmd)mCmd)
        {
            case MiracleCmd.GET_MIRACLE_INFO:// 获取奇迹数据
                var vo = Util.ToObject<UIMiracleNetVo.MiracleInfoSVo>(json);
                PureSingleton<UIMiracleDataMgr>.instance.SetMiracleInfo(vo);
                // Also tells GameInitRequest that this data has arrived.
                GameInitRequest.ReceptionData();
                break;
            case MiracleCmd.SERCH_BOSS:// 搜索Boss
                var svo = Util.ToObject<UIMiracleNetVo.SearchBossSVo>(json);
                if (svo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(svo.result);
                    return;
                }
                // A successful search can still find nothing. In that case a fail tip is shown
                // instead of opening the found view with the reply.
                if (svo.isSearched)
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MiracleFinded, new UIFramework.PanelData(svo));
                else
                    UIDialog.JustShowText("ui_qiji_seachFail");
                break;
            case MiracleCmd.KILL_BOSS:// 击杀奇迹boss
                var kvo = Util.ToObject<UIMiracleNetVo.KillBossSVo>(json);
                if (kvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(kvo.result);
                    return;
                }
                // Posted before the team check, so listeners learn the outcome even when the
                // battle does not start.
                MessageCenter.PostMessage(EMessage.Miracle_KillBoss, kvo.isKill);
                if (kvo.isKill)
                {
                    int max = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
                    int min = PlayerData.playerVo.GetBattleGroup().Count;
                    // The same team-size rule as the search button, checked again before entering
                    // battle.
                    if (min < 1 || min > max)
                    {
                        UIDialog.JustShowText(Language.text("battle_into_num", max));
                        return;
                    }
                    TDGAUtil.OnMiracleTalkingData();
                    PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Miracle;
                    HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PlayerData.playerVo.GetBattleGroup());
                }
                else
                {
                    // When the player declines the fight, the returned cooldown is stored, which
                    // also triggers a refresh.
                    PureSingleton<UIMiracleDataMgr>.instance.SetCDTime(kvo.cdTime);
                }
                break;
            case MiracleCmd.REMOVE_CD:
                var cvo = Util.ToObject<CommonResult>(json);
                if (cvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(cvo.result);
                    return;
                }
                // A cleared cooldown is stored as 0.
                PureSingleton<UIMiracleDataMgr>.instance.SetCDTime(0);
                break;
            // Push messages update the counts and the open state without any prior request.
            case MiracleCmd.PUSH_REST_NUM:
                var pvo = Util.ToObject<UIMiracleNetVo.MiracleBossNumSVo>(json);
                PureSingleton<UIMiracleDataMgr>.instance.UpdateInfo(pvo);
                break;
            case MiracleCmd.PUSH_STATUS:
                var pvos = Util.ToObject<UIMiracleNetVo.PushMiracleStatusSVo>(json);
                PureSingleton<UIMiracleDataMgr>.instance.ChangeInfoState(pvos.isOpen);
                break;
        }
    }
}
