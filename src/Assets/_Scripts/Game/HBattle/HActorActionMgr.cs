/*
 * Turns a player or AI choice for the current actor into battle requests and runs the local
 * follow-up when moves and skills complete. ExecuteAction checks the skill, then sends a UseSkill
 * request (adding merge partners for a merge attack) or a CardMove request. SwitchState shows
 * attack or move ranges and can fire a skill that needs no target straight away. ExecuteMove and
 * ExecuteBackMove start the actor's walk, and their finish handlers set moveEnd, clear
 * actorActive, check merge skills and resume automatic behaviour. curActorInfo and
 * curActivityActor read the current actor from HBattleDataMgr on every access.
 */
using battle;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色战斗动作管理器
/// </summary>
public class HActorActionMgr : PureSingleton<HActorActionMgr>
{
    /// <summary>
    /// 执行动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="targetPos"></param>
    /// <returns>是否动作是否成功执行</returns>
    public bool ExecuteAction(EActorAction action, Vector2 targetPos)
    {
        // Returns false with no changes while an actor is active or isGetMove is set.
        if (HBattleDataMgr.instance.actorActive || HBattleMoveUtil.isGetMove) return false;
        // curAction is set before any check, so it changes even when no request is sent.
        curActorInfo.curAction = action;
        OutLog.BattleActionLog("---[Action]---执行动作：", action.ToString());
        switch (action)
        {
            case EActorAction.Attack:
            case EActorAction.Active:
            case EActorAction.Super:
            case EActorAction.ActiveSpirit1:
            case EActorAction.ActiveSpirit2:
                // VerifySkillCanUse may rewrite targetPos to the explode start before the request
                // is built.
                if (VerifySkillCanUse(action, ref targetPos))
                {
                    // skillType is cast straight from the action, so these EActorAction values
                    // must share their numbers with ESkillType.
                    AttackVo attackVo = new AttackVo()
                    {
                        cardId = curActorInfo.cardId,
                        skillType = (ESkillType)action,
                        attackType = EMergeActor.Sponsor//非合体攻击则因为发起者=参与者
                    };
                    List<AttackVo> attackVoList = new List<AttackVo>();
                    attackVoList.Add(attackVo);
                    // The target is sent as integer cell coordinates from VectorUtil.Ix and Iy.
                    HBattleRequest.UseSkill(attackVoList, VectorUtil.Ix(targetPos), VectorUtil.Iy(targetPos), curActorInfo.groupId);
                    return true;
                }
                break;
            case EActorAction.Merge:
                if (VerifySkillCanUse(action, ref targetPos))
                {
                    OutLog.BattleActionLog("---[Action]---开始合体攻击");
                    AttackVo attackVo = new AttackVo()
                    {
                        cardId = curActorInfo.cardId,
                        skillType = ESkillType.Merge,
                        attackType = EMergeActor.Sponsor
                    };
                    List<AttackVo> attackVoList = new List<AttackVo>();
                    attackVoList.Add(attackVo);
                    // The initiator comes first in the list, followed by one Merge entry per
                    // partner from HSkillMergeMgr.
                    List<HBattleActor> mergeAttackList = HSkillMergeMgr.instance.GetAttackList();
                    mergeAttackList.ForEach(attackActor =>
                    {
                        AttackVo attackActorVo = new AttackVo()
                        {
                            cardId = attackActor.actorInfo.cardId,
                            skillType = ESkillType.Merge,
                            attackType = EMergeActor.Merge
                        };
                        attackVoList.Add(attackActorVo);
                    });
                    HBattleRequest.UseSkill(attackVoList, VectorUtil.Ix(targetPos), VectorUtil.Iy(targetPos), curActorInfo.groupId);
                    return true;
                }
                break;
            case EActorAction.Move:
                // A Move onto a cell holding a valid target becomes an attack while the attack
                // skill is not used up. The recursive call repeats the guards and checks.
                if (!curActorInfo.attackSkillEnd && HBattleAttackTargetUtil.GetPosActor(targetPos, curActorInfo.attackSkill.cfgSkill.targetType)
                    && VerifySkillCanUse(EActorAction.Attack, ref targetPos))
                    return ExecuteAction(EActorAction.Attack, targetPos);
                // Otherwise a request is sent only when the cell is in the move list. The actor
                // does not walk until ExecuteMove is called with a path.
                if (HBattleAttackTargetUtil.TargetNodeByMoveList(targetPos))
                {
                    OutLog.BattleActionLog("---[Action]---请求移动");
                    HBattleRequest.CardMove(curActorInfo.groupId, curActorInfo.cardId,
                        HBattleMoveUtil.GetStarStateToList(targetPos, false), true);
                    return true;//发送移动数据验证请求
                }
                break;
            default:
                return false;
        }
        return false;
    }

    /// <summary>
    /// 技能播放完成
    /// </summary>
    public void SkillPlayFinish(EActorAction action)
    {
        // canBackMove is cleared before the skill check, so it is cleared even when the skill is
        // missing.
        HBattleAutoMgr.instance.canBackMove = false;
        HSkillInfo skillInfo = curActorInfo.GetSkill(action);
        if (skillInfo.IsNull) return;
        OutLog.BattleActionLog("---[Action]---技能播放完成", action.ToString());
        curActorInfo.UseSkill(action);
        // A skill whose config has endAction also sets idleEnd.
        if (skillInfo.cfgSkill.endAction)
            curActorInfo.idleEnd = true;
        HBattleAutoMgr.instance.AutoState();//技能放完执行自动行为
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    public void SwitchState(EActorAction action)
    {
        // Move looks up the Attack skill, because the move view also shows attack range. A missing
        // skill returns before curAction is set.
        HSkillInfo skillInfo = curActorInfo.GetSkill(action == EActorAction.Move ? EActorAction.Attack : action);
        if (skillInfo.IsNull) return;
        curActorInfo.curAction = action;
        OutLog.BattleActionLog("---[Action]---切换到状态:", action.ToString());
        switch (action)
        {
            case EActorAction.Attack:
            case EActorAction.Active:
            case EActorAction.Merge:
            case EActorAction.Super:
            case EActorAction.ActiveSpirit1:
            case EActorAction.ActiveSpirit2:
                if (action == EActorAction.Merge)
                    HSkillUtil.ShowMergeSkillAttackRange(curActorInfo);
                else
                    HSkillUtil.ShowAttackRange(curActorInfo, skillInfo);
                // A skill that needs no selection is executed at once: AllRandom picks a random
                // target, and any other type targets the actor's own cell.
                if (skillInfo.cfgSkill.isNotNeedSelect)
                {
                    if (skillInfo.cfgSkill.targetType == ETargetType.AllRandom)
                        ExecuteAction(action, HSkillUtil.GetRandomTarget());
                    else
                        ExecuteAction(action, curActorInfo.vector2);
                }
                break;
            case EActorAction.Move:
                HBattleQuadMgr.instance.ShowMoveQuad();
                HBattleAutoMgr.instance.canBackMove = false;
                // The attack range is computed and posted one frame after the move quads are
                // shown.
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
                {
                    HBattleQuadMgr.instance.attackRangeList = HSkillUtil.GetSkillRangeList(curActorInfo, skillInfo);
                    MessageCenter.PostMessage(EMessage.Battle_ShowAttackFlag_Vector2, HBattleQuadMgr.instance.attackRangeList, skillInfo.cfgSkill);
                });
                break;
        }
    }

    /// <summary>
    /// AI执行移动动作
    /// </summary>
    public bool AiExecuteMove(List<Point2> nodeList)
    {
        OutLog.BattleActionLog("---[Action]---请求移动");
        // Unlike ExecuteAction, this sends the move request without checking actorActive or
        // isGetMove.
        HBattleRequest.CardMove(curActorInfo.groupId, curActorInfo.cardId, nodeList, true);
        return true;
    }

    /// <summary>
    /// 执行移动动作
    /// </summary>
    public bool ExecuteMove(List<Point2> nodeList)
    {
        OutLog.BattleActionLog("---[Action]---执行移动动作");
        // actorActive stays true until a finish handler clears it, and ExecuteAction refuses
        // actions until then.
        HBattleDataMgr.instance.actorActive = true;
        curActivityActor.actorMove.MoveAction(nodeList, MoveFinish);
        return true;
    }

    /// <summary>
    /// 执行返回移动动作
    /// </summary>
    /// <param name="nodeList"></param>
    public bool ExecuteBackMove(List<Point2> nodeList)
    {
        OutLog.BattleActionLog("---[Action]---执行返回移动动作");
        HBattleDataMgr.instance.actorActive = true;
        curActivityActor.actorMove.MoveAction(nodeList, BackMoveFinish);
        return true;
    }

    //移动完成
    private void MoveFinish()
    {
        OutLog.BattleActionLog("---[Action]---移动完成");
        // A normal move sets moveEnd and allows a back move. BackMoveFinish sets both to false,
        // returning the actor to its state before the move.
        curActorInfo.moveEnd = true;
        HBattleDataMgr.instance.actorActive = false;
        HBattleAutoMgr.instance.canBackMove = true;
        HSkillMergeMgr.instance.CheckMergeSkill(curActorInfo);//检测合体技能
        HBattleAutoMgr.instance.AutoState();//移动完成之后执行自动行为
    }

    //返回移动完成
    private void BackMoveFinish()
    {
        OutLog.BattleActionLog("---[Action]---返回移动完成");
        curActorInfo.moveEnd = false;
        HBattleDataMgr.instance.actorActive = false;
        HBattleAutoMgr.instance.canBackMove = false;
        HSkillMergeMgr.instance.CheckMergeSkill(curActorInfo);//检测合体技能
        HBattleAutoMgr.instance.AutoState();//移动完成之后执行自动行为
    }

    //验证技能是否可用
    private bool VerifySkillCanUse(EActorAction action, ref Vector2 targetPos)
    {
        HSkillInfo skillInfo = curActorInfo.GetSkill(action);
        // A null or unconfigured skill fails the check.
        if (skillInfo == null || skillInfo.IsNull) return false;
        // Skills that need no selection pass without any target check.
        if (skillInfo.cfgSkill.isNotNeedSelect) return true;
        // For a new target cell in the attack list, outside auto AI, the actor turns toward it and
        // the explode range is shown as a preview.
        if (HBattleAttackTargetUtil.TargetNodeByAttackList(targetPos) && HBattleQuadMgr.instance.explodeStartVector2 != targetPos && !HBattleDataMgr.instance.autoAI)
        {
            curActivityActor.transform.LookAt(HBattleMapPositionUtil.GetPosition(targetPos));//AI推演过程不需要常态朝向改变
            HSkillUtil.ShowExplodeRange(curActorInfo, skillInfo, targetPos);
        }
        // For grid-select skills, a cell inside the shown explode range is replaced by the explode
        // start. With a start of (3,4) and a click on (4,4) inside the range, the target becomes
        // (3,4). Vector2.zero counts as no explode start.
        if (skillInfo.cfgSkill.isNeedSelectGrid && HBattleQuadMgr.instance.explodeStartVector2 != Vector2.zero
            && HBattleQuadMgr.instance.explodeRangeList.Contains(targetPos))
        {
            targetPos.x = VectorUtil.Ix(HBattleQuadMgr.instance.explodeStartVector2);
            targetPos.y = VectorUtil.Iy(HBattleQuadMgr.instance.explodeStartVector2);
        }
        // The final test uses the possibly rewritten target: it must be in the attack list and
        // attackable by this skill.
        if (HBattleAttackTargetUtil.TargetNodeByAttackList(targetPos) && HBattleAttackTargetUtil.SkillCanAttack(curActorInfo, targetPos, skillInfo))
            return true;
        return false;
    }

    public HBattleActorInfo curActorInfo
    {
        get { return HBattleDataMgr.instance.curActorInfo; }
    }

    public HBattleActor curActivityActor
    {
        get { return HBattleDataMgr.instance.curActivityActor; }
    }
}
