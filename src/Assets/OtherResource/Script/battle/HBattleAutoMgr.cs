
/*
 * Drives automatic play, deciding on each call what the current actor does next. AutoState runs a
 * fixed chain of checks: replay mode advances the replay, while plot playback, an active actor or
 * a group switch make it do nothing. With no enemies left, or when the current actor is done, it
 * idles via SwitchIdleState; in AI mode it starts or resumes the AI; otherwise it picks the first
 * unfinished step for an own actor. SwitchIdleState closes the actor's turn and, after a delay,
 * tells the server the card's round is over.
 */
using UnityEngine;
using UIFramework;

namespace battle
{
    public class HBattleAutoMgr : PureSingleton<HBattleAutoMgr>
    {
        private bool _canBackMove;

        public bool canBackMove
        {
            get { return _canBackMove; }
            // Every assignment posts the message, even when the value does not change.
            set
            {
                _canBackMove = value;
                MessageCenter.PostMessage(EMessage.Battle_Can_Back_Move);
            }
        }


        public void AutoState()
        {
            if (PureSingleton<HReplayBattleMgr>.instance.replay)
            {
                PureSingleton<HReplayBattleMgr>.instance.NextStepReplay();
                return;
            }

            if (PureSingleton<HBattlePlotMgr>.instance.isPlaying)
                return;

            if (PureSingleton<HBattleDataMgr>.instance.actorActive)
                return;

            if (PureSingleton<HBattleRoundMgr>.instance.switchSellGroup)
                return;

            // Zero visible enemies ends the current actor's turn at once instead of picking an
            // action.
            if (PureSingleton<HBattleActorMgr>.instance.enemyList.Count == 0)
            {
                SwitchIdleState();
                return;
            }

            if (PureSingleton<HBattleDataMgr>.instance.autoAI)
            {
                OutLog.BattleLog("--------进入AI自动状态");
                if (PureSingleton<HBattleAIMgr>.instance.isAiPlaying)
                {
                    PureSingleton<HBattleAIMgr>.instance.ContinuePlayAi();
                }
                else
                {
                    PureSingleton<HBattleAIMgr>.instance.StartPlayAi();
                }

                return;
            }

            // Outside AI mode any running AI is disposed before the manual-auto choice, and an
            // enemy's turn is left alone.
            PureSingleton<HBattleAIMgr>.instance.Dispose();
            if (curActorInfo.isEnemy)
                return;

            //自动待机
            if (curActorInfo.idleEnd)
            {
                SwitchIdleState();
            }
            //自动移动
            else if (!curActorInfo.moveEnd)
            {
                PureSingleton<HActorActionMgr>.instance.SwitchState(EActorAction.Move);
            }
            //自动普攻技
            else if (!curActorInfo.attackSkillEnd)
            {
                PureSingleton<HActorActionMgr>.instance.SwitchState(EActorAction.Attack);
            }
            //自动主动技
            else if (!curActorInfo.activeSkillEnd)
            {
                PureSingleton<HActorActionMgr>.instance.SwitchState(EActorAction.Active);
            }
            //自动怒气技
            else if (!curActorInfo.superSkillEnd)
            {
                PureSingleton<HActorActionMgr>.instance.SwitchState(EActorAction.Super);
            }
            //自动MP技
            else if (!curActorInfo.mergeSkillEnd)
            {
                PureSingleton<HActorActionMgr>.instance.SwitchState(EActorAction.Merge);
            }
            //待机
            else
            {
                SwitchIdleState();
            }
        }

        public void SwitchIdleState()
        {
            PureSingleton<HBattleAIMgr>.instance.Dispose();

            canBackMove = false;
            // Marking idleEnd before SortAttackOrder pushes this actor behind all non-idle actors
            // in the new order.
            curActorInfo.idleEnd = true;
            PureSingleton<HBattleQuadMgr>.instance.ClearAll();
            PureSingleton<HBattleActorMgr>.instance.SortAttackOrder();

            // curActorInfo is read again when the delayed callback runs, so the ids sent are those
            // of whichever actor is current at that time.
            HBattleMap.timeMgr.DoOnce(300, () =>
            {
                HBattleRequest.CardRoundOver(curActorInfo.groupId, curActorInfo.cardId);
            });
        }

        public HBattleActorInfo curActorInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }
    }

}
