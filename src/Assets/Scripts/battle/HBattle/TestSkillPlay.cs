/*
 * Plays one test skill between an attacking and a target TestSkillActor as a chain of one-shot
 * timers on the scaled timer manager. StartPlay stores the actors, config and completion handler,
 * then waits preSkillInterval before PlayStartFx. PlayStartFx starts the start-up effects and then
 * either launches a flying effect or schedules separate evade and hit timers. PlayHitFx schedules
 * the damage message and HitEnd, and HitEnd waits postSkillInterval before EffectPlayFinish calls
 * the handler. All steps share the fields set in StartPlay, so StartPlay must run first.
 */
using UnityEngine;
using battle;

public class TestSkillPlay
{
    private TestSkillActor attackActor;
    private TestSkillActor targetActor;
    private SkillEffectCfg cfgEffect;
    private bool isMergeTeam = false;
    private Vector2 targetPos;
    /// <summary>
    /// Completion callback passed to StartPlay; EffectPlayFinish calls it at the end of the timer
    /// chain.
    /// </summary>
    private Handler SkillEffectHandler;

    public TestSkillPlay()
    {

    }

    public void StartPlay(TestSkillActor mAttackActor, TestSkillActor mTargetActor, SkillEffectCfg mCfgEffect, Handler mPlayFinish, bool mIsMergeTeam = false)
    {
        attackActor = mAttackActor;
        targetActor = mTargetActor;
        isMergeTeam = mIsMergeTeam;
        this.cfgEffect = mCfgEffect;
        SkillEffectHandler = mPlayFinish;

        // The target position is captured once here, so the flying effect and the explosion aim at
        // this point even if the target moves later.
        this.targetPos = mTargetActor.vector2;

        // Every delay in this class is a config value multiplied by 1000 and truncated to int,
        // e.g. 0.35 becomes 350.
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(this.cfgEffect.preSkillInterval * 1000), PlayStartFx);

    }

    private void PlayStartFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放起手特效");
        //如果有武器本体添加进去
        HSkillFxMgr.instance.PlayFx(cfgEffect.weapon1, cfgEffect.skeleton1, attackActor.transform);
        HSkillFxMgr.instance.PlayFx(cfgEffect.weapon2, cfgEffect.skeleton2, attackActor.transform);
        attackActor.actorAnimator.PlayAnimation(this.cfgEffect.startSelfAnim);
        HSkillFxMgr.instance.PlayFx(cfgEffect.startSelfFx, attackActor.transform, attackActor.vector2, targetActor.vector2);

        TestSkillEffectMain.instance.PlaySound(cfgEffect.startSound);

        // For a merge-team play the target plays no start animation or effect and does not turn to
        // face the attacker.
        if (!isMergeTeam)
        {
            targetActor.actorAnimator.PlayAnimation(this.cfgEffect.startTargetAnim);
            HSkillFxMgr.instance.PlayFx(cfgEffect.startTargetFx, targetActor.transform);
        }

        attackActor.transform.LookAt(targetActor.transform);

        if (!isMergeTeam)
        {
            targetActor.transform.LookAt(attackActor.transform);
        }


        if (cfgEffect.isFly)
        {
            OutLog.SkillPlayLog("---[SkillPlay]---播放飞行特效，完成后播放受击特效");
            // The callback runs PlayEvaFx and then PlayHitFx together when the flying effect
            // completes, so evasion and hit happen at the same moment.
            new HSkillFlyFxMgr(attackActor.transform, cfgEffect.flyFx, cfgEffect.flyTriggerTime, cfgEffect.flySpeed, targetPos, () =>
            {
                PlayEvaFx();
                PlayHitFx();
            });
        }
        else
        {
            OutLog.SkillPlayLog("---[SkillPlay]---请求受击时间等待:", cfgEffect.hitTriggerTime * 1000);
            // Without flight, the evade and hit steps run on two separate timers, both counted
            // from this call and not from each other.
            TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(this.cfgEffect.evaTriggerTime * 1000), PlayEvaFx);
            TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(this.cfgEffect.hitTriggerTime * 1000), PlayHitFx);
        }

    }

    /// <summary>
    /// 播放闪避特效
    /// </summary>
    private void PlayEvaFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放闪避特效");
        // The evade state uses evaInterval only when the target's eva flag is set; PlayHitFx reads
        // the same flag to decide whether to show the hit.
        if (targetActor.eva)
        {
            targetActor.actorAnimator.EvaState(cfgEffect.evaInterval);
        }
    }

    private void PlayHitFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放受击特效");
        HSkillFxMgr.instance.PlayFx(cfgEffect.flyExplosionFx, targetPos);

        // An evading target skips the hit animation, effect and sound, but the explosion above
        // still plays and the damage and HitEnd timers below still start.
        if (!targetActor.eva)
        {
            targetActor.actorAnimator.HitState(cfgEffect.hitInterval);
            HSkillFxMgr.instance.PlayFx(cfgEffect.hitFx, targetActor.transform);
            TestSkillEffectMain.instance.PlaySound(cfgEffect.hitSound);
        }

        // The damage message and HitEnd are both timed from this call, so damageTriggerTime and
        // hitInterval are independent offsets and either one may fire first.
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(this.cfgEffect.damageTriggerTime * 1000), PlayDamageFx);
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.hitInterval * 1000), HitEnd);

    }

    private void PlayDamageFx()
    {
        MessageCenter.PostMessage(EMessage.Battle_Shapk);
    }

    //受击结束
    private void HitEnd()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---受击结束");
        // The first weapon effect started in PlayStartFx is destroyed here, before the final
        // postSkillInterval wait.
        HSkillFxMgr.instance.DestroyFx(cfgEffect.weapon1, cfgEffect.skeleton1);

        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(this.cfgEffect.postSkillInterval * 1000), EffectPlayFinish);
    }

    //播放完成
    private void EffectPlayFinish()
    {
        // A null handler is allowed; the chain then simply ends here.
        if (this.SkillEffectHandler != null)
        {
            this.SkillEffectHandler();
        }
    }
}
