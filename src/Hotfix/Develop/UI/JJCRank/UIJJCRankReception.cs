/*
 * Dispatches rank-arena server replies by command. Each reply's JSON is parsed into its reply
 * type. Most commands stop with a tip when the result code is not success, and otherwise pass the
 * reply to UIJJCRankDataMgr, which stores it and posts UI messages. Fight and sweep replies lower
 * the stored remaining battle count here directly. The share reply takes its video id from the
 * client's own request JSON, because the reply holds only a result.
 */
using UIFramework;
using System.Timers;

public class UIJJCRankReception:NetBaseReception<UIJJCRankReception>, INetReception
{

    //服务端返回
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay shown by each request is hidden here only when neither
        // startup-loading flag is set and the command lies below the login range; during startup
        // loading it stays up.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }
        switch ((EJJCRankCmd)mCmd)
        {
            case EJJCRankCmd.GET_RANKARENAINFO:
                UIJJCRankNetVo.RankArenaInfoSvo rankArenaInfo = Util.ToObject<UIJJCRankNetVo.RankArenaInfoSvo>(json);
                PureSingleton<UIJJCRankDataMgr>.instance.SetJJCRankInfoVo(rankArenaInfo);
                // During startup loading, the arena info reply also notifies GameInitRequest that
                // this reply has arrived.
                if (GameInitRequest.isGettingData)
                {
                    GameInitRequest.ReceptionData();
                }
                break;
            case EJJCRankCmd.GET_ROLE_INFO:
                UIJJCRankNetVo.GetRoleInfoSVo roleInfoSVo = Util.ToObject<UIJJCRankNetVo.GetRoleInfoSVo>(json);
                if (roleInfoSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(roleInfoSVo.result);
                    return;
                }
                PureSingleton<UIJJCRankDataMgr>.instance.GetRoleInfo(roleInfoSVo);
                break;
            case EJJCRankCmd.FIGHT:
                CommonResult fightSVo = Util.ToObject<CommonResult>(json);
                if (fightSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(fightSVo.result);
                    return;
                }
                // The battle type is set before the scene is entered, and the card ids come from
                // UIJJCDataMgr's JJCInfoVo.
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.RANK_ARENA;
                HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardIdList);
                // The local count drops by one after a successful fight without a fresh info
                // request, so JJCRankInfo must already be loaded.
                PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount--;
                break;
            case EJJCRankCmd.SWEEP:
                CommonResult sweepSVo = Util.ToObject<CommonResult>(json);
                if (sweepSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(sweepSVo.result);
                    return;
                }
                // A sweep spends one battle like a fight; the count display refreshes before the
                // record view opens.
                PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount--;
                MessageCenter.PostMessage(EMessage.Refresh_Rank_FightTimes);
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCRankRecode);
                break;
            case EJJCRankCmd.GET_REWARD:
                UIJJCRankNetVo.GetRewardSVo getRewardSVo = Util.ToObject<UIJJCRankNetVo.GetRewardSVo>(json);
                if (getRewardSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(getRewardSVo.result);
                    return;
                }
                PureSingleton<UIJJCRankDataMgr>.instance.GetReward(getRewardSVo);
                break;
            case EJJCRankCmd.BUY_BATTLE_COUNTS:
                UIJJCRankNetVo.BuyBattleCountsSVo buyBattleCountsSVo = Util.ToObject<UIJJCRankNetVo.BuyBattleCountsSVo>(json);
                if (buyBattleCountsSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(buyBattleCountsSVo.result);
                    return;
                }
                PureSingleton<UIJJCRankDataMgr>.instance.BuyBattleCounts(buyBattleCountsSVo);
                break;
            // There is no result check here; the data manager opens the ranking view with whatever
            // arrived.
            case EJJCRankCmd.GET_ARENA_RANK:
                UIJJCRankNetVo.GetArenaRankSVo getArenaRankSVo = Util.ToObject<UIJJCRankNetVo.GetArenaRankSVo>(json);
                PureSingleton<UIJJCRankDataMgr>.instance.SetRankingRank(getArenaRankSVo);
                break;
            case EJJCRankCmd.SHARE_BATTLE_VIDEO:
                CommonResult ShareSVo = Util.ToObject<CommonResult>(json);
                if (ShareSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(ShareSVo.result);
                    return;
                }
                // The reply carries no id, so the id is read back from the request that was sent.
                UIJJCRankNetVo.ShareBattleVideoCVo ShareCVo = Util.ToObject<UIJJCRankNetVo.ShareBattleVideoCVo>(clientJson);
                PureSingleton<UIJJCRankDataMgr>.instance.ChangeBattleFieldState(ShareCVo.videoId);
                UIDialog.JustShowText("ui_jjc_shareSuccess");
                break;
            default:
                break;
        }
    }
}
