/*
 * Handles battle messages from the server by switching on the command id. These messages are
 * either replies to requests sent by HBattleRequest or server pushes during a battle. Each case
 * turns the JSON into its reply type. A non-zero result is either logged through BattleErrorTry or
 * shown to the player as a result-code tip, and successful data goes to the battle data, process,
 * round, action, sneer or replay managers. Move, attack, round and big-round pushes are ignored
 * unless the battle is running, and the start-battle reply and the taunt push act only inside the
 * battle scene.
 */
using battle;
using UnityEngine;

public class HBattleReception : NetBaseReception<HBattleReception>, INetReception
{
    /// <summary>
    /// Whole seconds since app start, recorded when a battle is set up from an init push. The cast
    /// drops the fraction, so 12.7 becomes 12.
    /// </summary>
    private long startTime;

    /// <summary>
    /// 收到服务器数据
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting UI is hidden first for every command, including pushes the client never
        // requested.
        UIWaiting.Hide();

        // 处理逻辑
        switch ((EBattleCmd)mCmd)
        {
            #region 卡牌移动
            case EBattleCmd.CARD_MOVE://卡牌移动
                CardMoveSVo cardMoveSVo = Util.ToObject<CardMoveSVo>(json);
                OutLog.BattleLog("-----请求返回,卡牌移动_" + json);
                // A failed move is only logged and may idle auto play through BattleErrorTry. No
                // tip is shown to the player.
                if (cardMoveSVo.result != 0)
                {
                    BattleErrorTry("卡牌移动返回报错", cardMoveSVo.result);
                }
                break;
            #endregion

            #region 使用技能
            case EBattleCmd.USE_SKILL:
                OutLog.BattleLog("-----请求返回,使用技能_" + json, json);
                UseSkillSVo useSkillSVo = Util.ToObject<UseSkillSVo>(json);
                if (useSkillSVo.result != 0)
                {
                    BattleErrorTry("卡牌使用技能返回报错", useSkillSVo.result);
                }
                break;
            #endregion

            #region 卡牌回合结束
            case EBattleCmd.CARD_ROUND_OVER://卡牌回合结束
                // The reply body is not parsed here; it is only logged.
                OutLog.BattleLog("-----请求返回,卡牌回合结束", json);
                break;
            #endregion

            #region 发送嘲讽表情
            case EBattleCmd.SEND_EXPRESSION:
                OutLog.BattleLog("-----请求返回,发送嘲讽表情", json);
                SendExpressionSVo sendExpressionSVo = Util.ToObject<SendExpressionSVo>(json);
                if (sendExpressionSVo.result != 0)
                {
                    // Expression, surrender, enter-scene, replay and pass failures are shown to
                    // the player as a result-code tip, not sent to BattleErrorTry.
                    NetResultCode.TipResult(sendExpressionSVo.result);
                }
                break;
            #endregion

            #region 投降
            case EBattleCmd.SURRENDER:
                OutLog.BattleLog("-----请求返回,投降", json);
                SurrenderSVo surrenderSVo = Util.ToObject<SurrenderSVo>(json);
                if (surrenderSVo.result != 0)
                {
                    NetResultCode.TipResult(surrenderSVo.result);
                }
                break;
            #endregion

            #region 请求进入战斗场景
            case EBattleCmd.ENTER_BATTLE_SECNE:
                OutLog.BattleLog("-----请求返回,请求进入战斗场景", json);
                EnterBattleSceneSVo enterBattleS = Util.ToObject<EnterBattleSceneSVo>(json);
                if (enterBattleS.result != 0)
                {
                    NetResultCode.TipResult(enterBattleS.result);
                }
                break;
            #endregion

            #region 开始战斗
            case EBattleCmd.STARTBATTLE:
                OutLog.BattleLog("-----请求返回,开始战斗", json);
                // The reply is applied only inside the battle scene. The map info takes the start
                // data first, and the process manager is told afterwards.
                if (HBattleDataMgr.instance.IsBattleScene)
                {
                    StartBattleSVo startBattle = Util.ToObject<StartBattleSVo>(json);
                    HBattleDataMgr.instance.mapInfo.RequestStartBattle(startBattle);
                    HBattleProcessMgr.instance.ReceptionStartBattle();
                }
                break;
            #endregion

            #region 推送初始化战场
            case EBattleCmd.PUSH_INIT_BATTLE:
                OutLog.BattleLog("-----推送初始化战场_" + json);
                {
                    BattleInitPushSVo pushInitBattle = Util.ToObject<BattleInitPushSVo>(json);
                    // A JJC or RANK_ARENA init that is not a reconnect is stored in the arena data
                    // manager instead of starting the battle, and only RANK_ARENA also opens the
                    // arena enter-battle panel. A reconnect, or any other battle type, goes
                    // straight to SetBattleData.
                    if ((pushInitBattle.battleType == EBattleType.JJC || pushInitBattle.battleType == EBattleType.RANK_ARENA) && pushInitBattle.reconnection == false)
                    {
                        PureSingleton<UIJJCDataMgr>.instance.SetJJCBattleDtatVo(pushInitBattle);
                        if (pushInitBattle.battleType == EBattleType.RANK_ARENA)
                        {
                            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCEnterBattle);
                        }
                    }
                    else
                    {
                        // startTime is set only on this branch.
                        startTime = (long)Time.realtimeSinceStartup;
                        HBattleDataMgr.instance.SetBattleData(pushInitBattle);
                    }
                }
                break;
            #endregion

            #region 推送卡牌移动
            case EBattleCmd.PUSH_CARD_MOVE:
                OutLog.BattleLog("-----推送卡牌移动_" + json);
                if (HBattleDataMgr.instance.IsBattleing)
                {
                    CardMovePushSVo cardMovePushSVo = Util.ToObject<CardMovePushSVo>(json);
                    // isMove chooses between running the path forward and playing it back with
                    // ExecuteBackMove.
                    if (cardMovePushSVo.isMove)
                        HActorActionMgr.instance.ExecuteMove(cardMovePushSVo.paths);
                    else
                        HActorActionMgr.instance.ExecuteBackMove(cardMovePushSVo.paths);
                }
                break;
            #endregion

            #region 推送技能攻击
            case EBattleCmd.PUSH_ATTACK:
                OutLog.BattleLog("-----推送技能攻击_" + json);
                if (HBattleDataMgr.instance.IsBattleing)
                {
                    CardAttackPushSVo cardAttackPushSVo = Util.ToObject<CardAttackPushSVo>(json);
                    // A fresh attack push manager handles each attack push.
                    HBattleAttackPushMgr pushMgr = new HBattleAttackPushMgr();
                    pushMgr.AttackPush(cardAttackPushSVo);
                }
                break;
            #endregion

            #region 推送卡牌回合出手
            case EBattleCmd.PUSH_ROUND_INFO:
                OutLog.BattleLog("-----推送卡牌回合出手_" + json);
                if (HBattleDataMgr.instance.IsBattleing)
                {
                    CardRoundPushSVo cardRoundPushSVo = Util.ToObject<CardRoundPushSVo>(json);
                    // Records which group and card acts next.
                    HBattleDataMgr.instance.SetOffensiveCardId(cardRoundPushSVo.offensiveGroupId, cardRoundPushSVo.offensiveCardId);
                }
                break;
            #endregion

            #region 推送大回合同步数据
            case EBattleCmd.PUSH_BIG_ROUND_START:
                OutLog.BattleLog("-----推送大回合同步数据_" + json);
                if (HBattleDataMgr.instance.IsBattleing)
                {
                    SwitchSellGroupPushSVo switchSellGroupPushSVo = Util.ToObject<SwitchSellGroupPushSVo>(json);
                    HBattleRoundMgr.instance.BigRoundStartPush(switchSellGroupPushSVo);
                }
                break;
            #endregion

            #region 推送战斗结束
            case EBattleCmd.PUSH_BATTLE_END:
                OutLog.BattleLog("-----推送战斗结束_" + json);
                // Battle end pushes are handled even when the in-battle flag is off. This one is
                // recorded through TDGAUtil before the process manager handles it, and the friend
                // PK and boss endings skip that recording.
                BattleEndSVo battleEndSVo = Util.ToObject<BattleEndSVo>(json);
                TDGAUtil.OnRecordTalkingData(battleEndSVo);
                HBattleProcessMgr.instance.PushJJCBattleEnd(battleEndSVo);
                break;
            case EBattleCmd.PUSH_BATTLE_END_FRIENDPK:
                OutLog.BattleLog("-----推送战斗结束_" + json);
                FriendPkBattleEndSVo friendPkBattleEndSVo = Util.ToObject<FriendPkBattleEndSVo>(json);                
                HBattleProcessMgr.instance.PushFriendPkBattleEnd(friendPkBattleEndSVo);
                break;
            #endregion

            #region 推送敌方AI托管
            case EBattleCmd.PUSH_IS_ATUO:
                OutLog.BattleLog("-----推送敌方AI托管_" + json);
                PushIsAuto pushIsAuto = Util.ToObject<PushIsAuto>(json);
                // The enemy auto flag is stored regardless of battle state or scene.
                HBattleDataMgr.instance.enemyAutoAi = pushIsAuto.isAuto;
                break;
            #endregion

            #region 推送嘲讽
            case EBattleCmd.PUSH_TAUNT:
                OutLog.BattleLog("-----推送嘲讽_" + json);
                if (HBattleDataMgr.instance.IsBattleScene)
                {
                    PushTauntSVo pushTauntSVo = Util.ToObject<PushTauntSVo>(json);
                    // The sneer manager is notified first, then the taunt data is broadcast to
                    // message listeners.
                    HBattleSneerMgr.instance.PushSneer();
                    MessageCenter.PostMessage(EMessage.Battle_Push_Taunt, pushTauntSVo);
                }
                break;
            #endregion

            #region 推送战斗结束(普通)
            case EBattleCmd.PUSH_BATTLE_END_NORMAL:
                OutLog.BattleLog("-----推送战斗结束(普通)_" + json);
                NormalBattleEndSVo normalBattleEndSVo = Util.ToObject<NormalBattleEndSVo>(json);
                TDGAUtil.OnRecordTalkingData(normalBattleEndSVo);
                HBattleProcessMgr.instance.PushCommonBattleEnd(normalBattleEndSVo);
                break;
            #endregion

            #region 推送战斗结束(Boss)
            case EBattleCmd.PUSH_BATTLE_END_BOSS:
                OutLog.BattleLog("-----推送战斗结束(Boss)_" + json);
                BossBattleEndSVo bossBattleEndSVo = Util.ToObject<BossBattleEndSVo>(json);
                HBattleProcessMgr.instance.PushBattleEndBoss(bossBattleEndSVo);
                break;
            #endregion

            #region 切换波
            case EBattleCmd.PUSH_CHANGE_WAVE:
                OutLog.BattleLog("-----切换波_" + json);
                PushChangeWaveSVo pushChangeWaveSVo = Util.ToObject<PushChangeWaveSVo>(json);
                // Only the new wave number is passed on.
                HBattleProcessMgr.instance.SwitchWave(pushChangeWaveSVo.wave);
                break;
            #endregion

            #region 播放战报
            case EBattleCmd.REPLAY_BATTLE:
                OutLog.BattleLog("-----播放战报_" + json);
                ReplayBattleSVo replayBattleSVo = Util.ToObject<ReplayBattleSVo>(json);
                if (replayBattleSVo.result != 0)
                {
                    NetResultCode.TipResult(replayBattleSVo.result);
                    return;
                }
                HReplayBattleMgr.instance.InitReplayData(replayBattleSVo);
                break;
            #endregion
            
            case EBattleCmd.PASS_LEVEL:
                CommonResult resultVo = Util.ToObject<CommonResult>(json);
                if (resultVo.result != 0)
                {
                    NetResultCode.TipResult(resultVo.result);
                    return;
                }

                // On success the battle is marked as skipped, the guide playback is finished, the
                // editor plot is stopped and the skip panel is hidden, in that order.
                HBattleDataMgr.instance.IsSkip = true;                
                PureSingleton<UIGuidePlayMgr>.instance.PlayFinish();
                PureSingleton<HBattlePlotMgr>.instance.StopEditorPlot();

                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Skip);                
                break;
        }
    }

    /// <summary>
    /// 处理战斗中的Error
    /// </summary>
    private void BattleErrorTry(string tips, EResultCode result)
    {
        // The message joins the caller's tip with the code text and is logged as an error. When
        // autoAI is set, the auto manager is also switched to its idle state.
        string errorInfo = tips + "，请检查代码；结果码：" + NetResultCode.GetCodeText(result);
        OutLog.LogError(errorInfo);
        if (HBattleDataMgr.instance.autoAI)
        {
            HBattleAutoMgr.instance.SwitchIdleState();
        }
    }
}
