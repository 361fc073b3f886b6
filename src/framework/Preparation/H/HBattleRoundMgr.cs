/*
 * Handles the push that switches the acting side between rounds. If a card is still acting or a
 * move is pending, it waits through the battle timer until both are done. It then resets the round
 * data, brings every actor on both sides in line with the pushed card data, and hands the turn to
 * the offensive card.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HBattleRoundMgr : PureSingleton<HBattleRoundMgr> {

    /// <summary>
    /// 大回合切换中
    /// </summary>
    public bool switchSellGroup = false;

    /// <summary>
    ///  行动者开始行动（我方或敌方的第一个角色已经开始使用技能或移动了）
    /// </summary>
    public void BigRoundStartPush(battle.SwitchSellGroupPushSVo switchSellGroup)
    {
        if (PureSingleton<battle.HBattleDataMgr>.instance.actorActive || battle.HBattleMoveUtil.isGetMove)
        {
            this.switchSellGroup = true;

            // ActorActiveEnd is registered on the frame loop with the push as its argument; it
            // removes itself once its check passes.
            battle.HBattleMap.timeMgr.DoFrameLoop<battle.SwitchSellGroupPushSVo>(1, ActorActiveEnd, false, switchSellGroup);
        }
        else
        {
            ActorActiveEnd(switchSellGroup);
        }
    }

    void ActorActiveEnd(battle.SwitchSellGroupPushSVo switchSellGroup)
    {
        if (!PureSingleton<battle.HBattleDataMgr>.instance.actorActive && !battle.HBattleMoveUtil.isGetMove)
        { 
            battle.HBattleMap.timeMgr.RemoveHandler<battle.SwitchSellGroupPushSVo>(ActorActiveEnd);
            this.switchSellGroup = false;

            mapInfo.ResetRoundInfo(switchSellGroup);
            SynchronizationCardData(switchSellGroup.ourarmyCards, PureSingleton<battle.HBattleActorMgr>.instance.roleList);
            SynchronizationCardData(switchSellGroup.enemyCards, PureSingleton<battle.HBattleActorMgr>.instance.enemyList);
            
            // Clearing the current card first keeps SetActivityActor from treating the offensive
            // card as a repeat and returning early when the same card acts again.
            PureSingleton<battle.HBattleDataMgr>.instance.SetActivityActor(null, false);
            PureSingleton<battle.HBattleDataMgr>.instance.SetOffensiveCardId(switchSellGroup.offensiveGroupId, switchSellGroup.offensiveCardId);
        }
    }

    void SynchronizationCardData(List<battle.BattleCardVo> cards,List<battle.HBattleActor> actorList)
    {
        battle.BattleCardVo cardVo;

        if (cards.Count != actorList.Count)
        {
            actorList = new List<battle.HBattleActor>(actorList);
        }

        try
        {
            actorList.ForEach(actor =>
            {
                // Actors are matched by cardId. An actor with no entry in the push is treated as
                // gone and killed after a 1000 delay.
                cardVo = cards.Find(vo => { return vo.cardId == actor.actorInfo.cardId; });

                if (cardVo != null)
                {
                    // Must run before UpdateCardInfoVo, because it compares the actor's old hp
                    // with the pushed one.
                    CreateDamage(actor, cardVo);

                    actor.actorInfo.UpdateCardInfoVo(cardVo);
                    battle.HBattleActor curActor = PureSingleton<battle.HBattleActorMgr>.instance.GetActor(cardVo.groupId, cardVo.cardId);

                    if (curActor)
                    {
                        MessageCenter.PostMessage(EMessage.Battle_Change_Hp, curActor);
                        MessageCenter.PostMessage(EMessage.Battle_Change_Mp, curActor);
                        MessageCenter.PostMessage(EMessage.Battle_Change_Rage, curActor);
                    }

                    actor.SetPositionChanged();
                }
                else
                {
                    battle.HBattleMap.timeMgr.DoOnce(1000, () => { battle.HBattleActorUtil.DeathActor(actor); });
                }
            });
        }
        catch (Exception ex)
        {
            // An exception ends the loop, so actors after the failing one keep their old data.
            OutLog.LogError(ex.Message, ex.StackTrace);
        }
    }

    void CreateDamage(battle.HBattleActor actor, battle.BattleCardVo cardVo)
    {
        // Skipped when hp is unchanged or the actor is already at 0. dhp is old minus new: 500 to
        // 320 posts 180, and a heal from 300 to 350 posts -50. A new hp of 0 also schedules the
        // death after a 1000 delay.
        if (actor.actorInfo.hp != cardVo.hp && actor.actorInfo.hp != 0)
        {
            battle.DamageVo vo = new battle.DamageVo()
            {
                groupId = actor.actorInfo.groupId,
                cardId = actor.actorInfo.cardId,
                dhp = actor.actorInfo.hp - cardVo.hp
            };

            MessageCenter.PostMessage(EMessage.Battle_Add_Damage, vo);

            if (cardVo.hp == 0)
            {
                battle.HBattleMap.timeMgr.DoOnce(1000, () => { battle.HBattleActorUtil.DeathActor(actor); });
            }
        }
    }

    battle.HBattleMapInfo mapInfo
    {
        get
        {
            return PureSingleton<battle.HBattleDataMgr>.instance.mapInfo;
        }
    }
}
