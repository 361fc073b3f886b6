/*
 * Plays one server attack push as a chain of delayed steps on the battle map's timer.
 * StartPlaySkill marks actors active and clears markers; super and merge skills first show a
 * close-up panel, then PlayNext starts SingleAttackPlay runners, all at once for a merge skill and
 * one at a time otherwise. Each runner reports through AttackFinish, and when a batch is done
 * PlayNext moves on; once the list is exhausted, actors whose hp reached 0 are killed and the
 * finish handler runs. index is never reset, so each instance serves a single push.
 */
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 播放一次技能攻击推送：动作、特效、音效，按服务端结果结算伤害、闪避、暴击、Buff、血蓝怒和死亡。
    /// 组合技的参与者同时出手，其余攻击（如反击）依次播放。
    /// </summary>
    public class HSkillPlay
    {
        private CardAttackPushSVo pushVo;
        private Handler finishHandler;
        /// <summary>
        /// Next position in attackSVolist to launch; advanced as runners start.
        /// </summary>
        private int index;
        /// <summary>
        /// Runners in the current batch that have not yet called AttackFinish.
        /// </summary>
        private int playing;
        /// <summary>
        /// Actors whose hp hit 0 in any damage step, killed together in PlayFinish; the Contains
        /// check keeps each once.
        /// </summary>
        private readonly List<HBattleActor> deadList = new List<HBattleActor>();

        public void StartPlaySkill(CardAttackPushSVo mPushVo, Handler mFinishHandler)
        {
            pushVo = mPushVo;
            finishHandler = mFinishHandler;
            // Stays true until PlayFinish resets it.
            PureSingleton<HBattleDataMgr>.instance.actorActive = true;
            PureSingleton<HBattleQuadMgr>.instance.ClearAll();
            MessageCenter.PostMessage(EMessage.Battle_Clear_TargetFlag);
            // Only Super and Merge get the close-up; other types start straight away.
            if (pushVo.attackSkillType == ESkillType.Super || pushVo.attackSkillType == ESkillType.Merge)
                PlayBig();
            else
                PlayNext();
        }

        /// <summary>
        /// 必杀/组合技先放大招特写：拉近镜头、隐藏地图，施放前停顿后恢复再出手
        /// </summary>
        private void PlayBig()
        {
            EPanelID panelId = pushVo.attackSkillType == ESkillType.Super ? EPanelID.BattleBigSuper : EPanelID.BattleBigMerge;
            // Reads the first entry, so the list must be non-empty here; a missing skill or effect
            // config gives a 0 ms pause.
            SkillCfg cfgSkill = pushVo.attackSVolist[0].attackDamgeVo.SkillCfg();
            MessageCenter.PostMessage(EMessage.Open_View, panelId, new PanelData(pushVo));
            MessageCenter.PostMessage(EMessage.Battle_Big_Camera, HTouchCamera.EBigCamera.ZoomIn);
            MessageCenter.PostMessage(EMessage.Battle_ShowOrHideMap, false);
            HBattleMap.scaleTimeMgr.DoOnce(cfgSkill == null || cfgSkill.cfgEffect == null ? 0 : Ms(cfgSkill.cfgEffect.preSkillInterval), () =>
            {
                MessageCenter.PostMessage(EMessage.Hide_View, panelId);
                MessageCenter.PostMessage(EMessage.Battle_Big_Camera, HTouchCamera.EBigCamera.ZoomOut);
                MessageCenter.PostMessage(EMessage.Battle_ShowOrHideMap, true);
                // Attacks start only after the camera, map and panel are restored.
                PlayNext();
            }, false);
        }

        private void PlayNext()
        {
            // Reached with an empty list or once every entry has been launched and finished.
            if (index >= pushVo.attackSVolist.Count)
            {
                PlayFinish();
                return;
            }
            bool isMerge = pushVo.attackSkillType == ESkillType.Merge;
            // Merge launches all remaining entries in one batch, otherwise one per batch; e.g.
            // merge with 3 entries gives end 3 and playing 3, while a normal push with 2 entries
            // runs two batches of 1.
            int end = isMerge ? pushVo.attackSVolist.Count : index + 1;
            // Set before any Start because a runner lacking attacker or config calls AttackFinish
            // synchronously; counting first keeps the total from reaching 0 early.
            playing = end - index;
            for (; index < end; )
            {
                // index advances before Start, since a synchronous finish re-enters PlayNext,
                // which must see the next entry.
                SingleAttackSVo attackVo = pushVo.attackSVolist[index++];
                // The flag is true only for merge entries whose card is not the main attacker's.
                new SingleAttackPlay(this, attackVo, isMerge && attackVo.attackDamgeVo.cardId != pushVo.mainAttackCardId).Start();
            }
        }

        private void AttackFinish()
        {
            // The next batch starts only when every runner in this one has reported.
            if (--playing == 0)
                PlayNext();
        }

        private void PlayFinish()
        {
            OutLog.SkillPlayLog("---[SkillPlay]---结算死亡", deadList.Count);
            // Deaths wait until all batches end, so an actor at 0 hp stays on the field through
            // the rest of this push.
            deadList.ForEach(HBattleActorUtil.DeathActor);
            PureSingleton<HBattleDataMgr>.instance.actorActive = false;
            if (finishHandler != null)
                finishHandler();
        }

        private void ApplyDamage(DamageVo vo)
        {
            HBattleActor actor = vo.Actor();
            if (actor == null) return;
            HBattleActorInfo info = actor.actorInfo;
            // Max values, mp and rage are overwritten with server values, while hp is reduced by
            // dhp after absorption is applied.
            info.maxHp = vo.maxHp;
            info.maxMp = vo.maxMp;
            info.DamageAbsorb(vo.Absorbamage);
            // hp is relative: hp 100 with dhp 30 gives 70; a negative dhp raises it.
            info.hp -= vo.dhp;
            info.mp = vo.mp;
            info.rage = vo.rage;
            // Buffs are synced to the server list on every damage entry, adding and removing
            // effects.
            PureSingleton<HSkillBuffMgr>.instance.CheckBuffFxGo(actor, vo.buffList);
            // A damage number is posted for a dodge, any hp change or absorbed damage; mp or rage
            // changes alone post none.
            if (vo.eva || vo.dhp != 0 || vo.Absorbamage > 0)
                MessageCenter.PostMessage(EMessage.Battle_Add_Damage, vo);
            MessageCenter.PostMessage(EMessage.Battle_Change_Hp, actor);
            MessageCenter.PostMessage(EMessage.Battle_Change_Mp, actor);
            MessageCenter.PostMessage(EMessage.Battle_Change_Rage, actor);
            MessageCenter.PostMessage(EMessage.Battle_Mp_Change, info);
            if (actor.actorAnimator)
                actor.actorAnimator.HpState(info.hpRatio);
            // Only hp equal to 0 queues a death, once per actor even when hit by several attacks.
            if (info.hp == 0 && !deadList.Contains(actor))
                deadList.Add(actor);
        }

        private static int Ms(double seconds)
        {
            // Truncates toward zero: 0.5 s gives 500 ms and 0.0015 s gives 1 ms.
            return (int)(seconds * 1000);
        }

        /// <summary>
        /// 一个出手者的技能表现，时间轴同TestSkillPlay
        /// </summary>
        private class SingleAttackPlay
        {
            private readonly HSkillPlay play;
            private readonly SingleAttackSVo attackVo;
            /// <summary>
            /// Merge partners skip camera focus and target start reactions.
            /// </summary>
            private readonly bool isMergeTeam;
            private HBattleActor attacker;
            private List<HBattleActor> targets;
            private SkillEffectCfg cfgEffect;
            private Vector2 targetPos;
            /// <summary>
            /// Guards PlayDamage so End can call it again without applying damage twice.
            /// </summary>
            private bool damaged;

            public SingleAttackPlay(HSkillPlay mPlay, SingleAttackSVo mAttackVo, bool mIsMergeTeam)
            {
                play = mPlay;
                attackVo = mAttackVo;
                isMergeTeam = mIsMergeTeam;
            }

            public void Start()
            {
                attacker = attackVo.attackDamgeVo.Actor();
                SkillCfg cfgSkill = attackVo.attackDamgeVo.SkillCfg();
                cfgEffect = cfgSkill == null ? null : cfgSkill.cfgEffect;
                // With no attacker or effect config the runner skips all visuals and goes straight
                // to End, which still applies damage and reports finish.
                if (attacker == null || cfgEffect == null)
                {
                    OutLog.SkillPlayLog("---[SkillPlay]---无出手者或技能特效，直接结算", attackVo.attackDamgeVo.skillId);
                    End();
                    return;
                }
                // Targets whose actor is not found are dropped; the first remaining one sets the
                // aim cell, else the attacker's own cell.
                targets = attackVo.defenDamageVos.Select(vo => vo.Actor()).Where(actor => actor != null).ToList();
                targetPos = targets.Count > 0 ? targets[0].actorInfo.vector2 : attacker.actorInfo.vector2;
                if (!isMergeTeam)
                    MessageCenter.PostMessage(EMessage.Battle_Camera_Attack_Focus, attacker.actorInfo.vector2, targetPos);
                // Timeline from here: pre-delay, start effects, dodge and hit at their trigger
                // times, damage and hit end at delays after the hit, then post delay and End.
                HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.preSkillInterval), PlayStartFx, false);
            }

            private void PlayStartFx()
            {
                OutLog.SkillPlayLog("---[SkillPlay]---播放起手特效");
                HSkillFxMgr fxMgr = PureSingleton<HSkillFxMgr>.instance;
                // Weapon effects go on the configured bones and are removed in HitEnd by the same
                // name and bone.
                fxMgr.PlayFx(cfgEffect.weapon1, cfgEffect.skeleton1, attacker.transform);
                fxMgr.PlayFx(cfgEffect.weapon2, cfgEffect.skeleton2, attacker.transform);
                attacker.actorAnimator.PlayAnimation(cfgEffect.startSelfAnim);
                fxMgr.PlayFx(cfgEffect.startSelfFx, attacker.transform, attacker.actorInfo.vector2, targetPos);
                PlaySound(cfgEffect.startSound);

                targets.ForEach(target =>
                {
                    // Self-targets, and for merge partners every target, get no start animation,
                    // effect or turn.
                    if (target == attacker) return;
                    if (!isMergeTeam)
                    {
                        target.actorAnimator.PlayAnimation(cfgEffect.startTargetAnim);
                        fxMgr.PlayFx(cfgEffect.startTargetFx, target.transform);
                        target.transform.LookAt(attacker.transform);
                    }
                });
                if (targets.Count > 0 && targets[0] != attacker)
                    attacker.transform.LookAt(targets[0].transform);

                // Flying skills trigger dodge and hit together when the projectile reaches its
                // trigger point; otherwise each has its own delay from now.
                if (cfgEffect.isFly)
                {
                    new HSkillFlyFxMgr(attacker.transform, cfgEffect.flyFx, cfgEffect.flyTriggerTime, cfgEffect.flySpeed, targetPos, () =>
                    {
                        PlayEvaFx();
                        PlayHitFx();
                    });
                }
                else
                {
                    HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.evaTriggerTime), PlayEvaFx, false);
                    HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.hitTriggerTime), PlayHitFx, false);
                }
            }

            private void PlayEvaFx()
            {
                attackVo.defenDamageVos.ForEach(vo =>
                {
                    HBattleActor actor = vo.Actor();
                    if (vo.eva && actor)
                        actor.actorAnimator.EvaState(cfgEffect.evaInterval);
                });
            }

            private void PlayHitFx()
            {
                OutLog.SkillPlayLog("---[SkillPlay]---播放受击特效");
                // The explosion plays once on the aim cell, however many targets there are.
                PureSingleton<HSkillFxMgr>.instance.PlayFx(cfgEffect.flyExplosionFx, targetPos);
                attackVo.defenDamageVos.ForEach(vo =>
                {
                    HBattleActor actor = vo.Actor();
                    if (!vo.eva && actor)
                    {
                        actor.actorAnimator.HitState(cfgEffect.hitInterval);
                        PureSingleton<HSkillFxMgr>.instance.PlayFx(cfgEffect.hitFx, actor.transform);
                    }
                });
                // The hit sound plays once if at least one target did not dodge.
                if (attackVo.defenDamageVos.Any(vo => !vo.eva))
                    PlaySound(cfgEffect.hitSound);

                // Both delays count from the hit, so damage may land before or after HitEnd
                // depending on config.
                HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.damageTriggerTime), PlayDamage, false);
                HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.hitInterval), HitEnd, false);
            }

            private void PlayDamage()
            {
                if (damaged) return;
                damaged = true;
                MessageCenter.PostMessage(EMessage.Battle_Shapk);
                // The attacker's own entry is applied first, then each defender's, all through the
                // outer play so deaths gather in one list.
                play.ApplyDamage(attackVo.attackDamgeVo);
                attackVo.defenDamageVos.ForEach(play.ApplyDamage);
            }

            private void HitEnd()
            {
                OutLog.SkillPlayLog("---[SkillPlay]---受击结束");
                // Removes one queued weapon per bone, the earliest still queued under that name
                // and bone.
                PureSingleton<HSkillFxMgr>.instance.DestroyFx(cfgEffect.weapon1, cfgEffect.skeleton1);
                PureSingleton<HSkillFxMgr>.instance.DestroyFx(cfgEffect.weapon2, cfgEffect.skeleton2);
                HBattleMap.scaleTimeMgr.DoOnce(Ms(cfgEffect.postSkillInterval), End, false);
            }

            private void End()
            {
                // Applies damage if the damage delay has not fired yet or Start bailed out, then
                // reports finish.
                PlayDamage();
                play.AttackFinish();
            }

            private static void PlaySound(string sound)
            {
                if (!string.IsNullOrEmpty(sound))
                    SoundMgr.instance.PlayBattleEffectSound(sound);
            }
        }
    }
}
