
/// <summary>
/// Sends each mining command reply from the server to the right place. Every case parses the JSON
/// into its reply type and checks the result code. On failure it shows the error tip and returns,
/// so no state changes. On success it updates UIMiningDataMgr, opens a view, shows a dialog or
/// posts a message. The loading indicator shown by UIMiningRequest is hidden here, except during
/// game start-up data loading.
/// </summary>
public class UIMiningReception : NetBaseReception<UIMiningReception> , INetReception
{
    public void ProcessNetMessage ( int mCmd , string json , string clientJson )
    {
        // The indicator is left up during initial loading, and for command IDs at or above the
        // login range, so other code can dismiss it.
        if ( ! GameInitRequest.isInitRequest && ! GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart )
        {
            UIWaiting.Hide ();
        }

        switch ( ( MiningCmd ) mCmd )
        {
            case MiningCmd.GET_MINING_INFO:
                // The full-info reply is used without a result check, opens the view if data
                // already existed, and reports to GameInitRequest that this module's start-up data
                // has arrived.
                UIMiningNetVo.MiningInfoSVo cmdMiningInfo = Util.ToObject<UIMiningNetVo.MiningInfoSVo> ( json );
                PureSingleton<UIMiningDataMgr>.instance.SetMiningData ( cmdMiningInfo );
                GameInitRequest.ReceptionData ();
                break;
            case MiningCmd.MINING:
                UIMiningNetVo.MiningSVo cmdMining = Util.ToObject<UIMiningNetVo.MiningSVo> ( json );
                // From here on, each request reply follows the same pattern: a failed result shows
                // a tip and returns early.
                if ( cmdMining.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdMining.result );
                    return;
                }
                PureSingleton<UIMiningDataMgr>.instance.SetMining ( cmdMining.index , cmdMining.finishTime );
                break;
            case MiningCmd.CANCEL_MINIG:
                UIMiningNetVo.CancelMiningSVo cmdCancel = Util.ToObject<UIMiningNetVo.CancelMiningSVo> ( json );
                if ( cmdCancel.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdCancel.result );
                    return;
                }
                PureSingleton<UIMiningDataMgr>.instance.CancelMining ( cmdCancel.index );
                break;
            case MiningCmd.BUY_MINING_BOMB:
                UIMiningNetVo.BuyMiningBombSVo cmdBuy = Util.ToObject<UIMiningNetVo.BuyMiningBombSVo> ( json );
                if ( cmdBuy.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdBuy.result );
                    return;
                }
                MessageCenter.PostMessage ( EMessage.Mining_BuyBomb );
                break;
            case MiningCmd.RESET_MINING:
                UIMiningNetVo.ResetMiningSVo cmdReset = Util.ToObject<UIMiningNetVo.ResetMiningSVo> ( json );
                if ( cmdReset.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdReset.result );
                    return;
                }
                // After a reset, the new snapshot refreshes the open view instead of opening it
                // again.
                PureSingleton<UIMiningDataMgr>.instance.SetMiningData ( cmdReset.miningInfo , false );
                break;
            case MiningCmd.ATTACK_BOSS:
                UIMiningNetVo.AttackBossSVo cmdAttack = Util.ToObject<UIMiningNetVo.AttackBossSVo> ( json );

                if ( cmdAttack.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdAttack.result );
                    return;
                }

                // The battle type is set before the team screen opens, so that screen starts a
                // mining boss fight.
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.MiningBoss;
                MessageCenter.PostMessage ( EMessage.Open_View , UIFramework.EPanelID.PresetTeam );

                break;
            case MiningCmd.SWEEP_MINING:
                UIMiningNetVo.SweepMiningSVo cmdSweep = Util.ToObject<UIMiningNetVo.SweepMiningSVo> ( json );
                if ( cmdSweep.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdSweep.result );
                    return;
                }
                PureSingleton<UIMiningDataMgr>.instance.AddSweeps ( cmdSweep.sweepVo );
                break;
            case MiningCmd.GET_MINING_REWARD:
                UIMiningNetVo.GetMiningRewardSVo cmdGet = Util.ToObject<UIMiningNetVo.GetMiningRewardSVo> ( json );
                if ( cmdGet.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdGet.result );
                    return;
                }
                PureSingleton<UIMiningDataMgr>.instance.GetMiningReward ( cmdGet.index , cmdGet.addMiningElements );
                break;
            case MiningCmd.GET_SWEEP_REWARD:
                UIMiningNetVo.GetSweepRewardSVo cmdSweepReward = Util.ToObject<UIMiningNetVo.GetSweepRewardSVo> ( json );
                if ( cmdSweepReward.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdSweepReward.result );
                    return;
                }

                // This message goes out before the reward display, so the project popup can remove
                // the finished sweep while SendingItem is still set.
                MessageCenter.PostMessage ( EMessage.Mining_GetSweepReward );
                PureSingleton<UIGetRewardMgr>.instance.ShowReward ( cmdSweepReward.resultVo );
                break;
            case MiningCmd.BUY_MINING_POWER:
                var cmdBuyPower = Util.ToObject<CommonResult> ( json );
                if ( cmdBuyPower.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdBuyPower.result );
                    return;
                }
                UIDialog.Show ( "ui_mining_buyPowerSuccess" );
                break;
            //推送
            case MiningCmd.PUSH_KILLED_BOSS:
                // A server push with no result code, applied directly.
                UIMiningNetVo.PushKilledBossSVo cmdPushBoss = Util.ToObject<UIMiningNetVo.PushKilledBossSVo> ( json );
                PureSingleton<UIMiningDataMgr>.instance.OnKillBoss ( cmdPushBoss );
                break;

            case MiningCmd.BUY_MINING_SWEEP:
                UIMiningNetVo.BuySweepSVo cmdBuySweepVo = Util.ToObject<UIMiningNetVo.BuySweepSVo> ( json );
                if ( cmdBuySweepVo.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( cmdBuySweepVo.result );
                    return;
                }
                PureSingleton<UIMiningDataMgr>.instance.BuySweep ( cmdBuySweepVo.index );
                UIDialog.Show ( "ui_mining_buySweepSuccess" );
                break;

            case MiningCmd.EXPLODE_BOSS:
                UIMiningNetVo.ExplodeBossSVo explodeVo = Util.ToObject<UIMiningNetVo.ExplodeBossSVo> ( json );
                if ( explodeVo.result != EResultCode.scucess )
                {
                    NetResultCode.TipResult ( explodeVo.result );
                    return;
                }
                // A bomb on a boss only shows the reward here; the grid changes arrive through the
                // kill-boss push.
                PureSingleton<UIGetRewardMgr>.instance.ShowReward ( explodeVo.resultVo );
                break;
            // Commands not listed are ignored.
            default:
                break;
        }
    }
}
