/*
 * Runs the automatic turn of whichever actor HBattleDataMgr currently holds, one action at a time.
 * StartPlayAi clears the record of tried steps and calls ContinuePlayAi. That method first tries a
 * move toward a target picked from the card's AI config, then the Super, Active and Attack skills
 * in that order, and returns as soon as one action starts. The turn resumes when ContinuePlayAi is
 * called again after that action. triedList keeps every step already attempted, so none repeats.
 * When idleEnd is set or no step is left, control passes to HBattleAutoMgr's idle state.
 */
using System.Collections.Generic;
using System.Linq;

namespace battle
{
    /// <summary>
    /// 自动战斗AI：普攻打不到时按卡牌AI配置选目标并靠近，再依次尝试怒气技、主动技、普攻，做完待机
    /// </summary>
    public class HBattleAIMgr : PureSingleton<HBattleAIMgr>
    {
        /// <summary>
        /// Fixed priority order. TrySkill casts each entry to ESkillType by its numeric value, so
        /// these members must line up with the matching skill types.
        /// </summary>
        private static readonly EActorAction[] skillOrder = { EActorAction.Super, EActorAction.Active, EActorAction.Attack };

        /// <summary>
        /// Holds the steps already attempted in the current turn, whether or not they succeeded.
        /// Only Dispose clears it, and StartPlayAi calls Dispose.
        /// </summary>
        private readonly List<EActorAction> triedList = new List<EActorAction>();

        public bool isAiPlaying { get; private set; }

        public void StartPlayAi()
        {
            // Resets triedList so a new turn can try every step again.
            Dispose();
            isAiPlaying = true;
            OutLog.BattleAiLog("---[AI]---开始", curActorInfo.Name());
            ContinuePlayAi();
        }

        /// <summary>
        /// 上一个动作完成后继续
        /// </summary>
        public void ContinuePlayAi()
        {
            // The move is tried before any skill. A true result means an action has started, so
            // the method returns and waits to be called again.
            if (!curActorInfo.idleEnd && (TryMove() || TrySkill()))
                return;
            OutLog.BattleAiLog("---[AI]---结束", curActorInfo.Name());
            // Reached when idleEnd is set or when neither a move nor any skill could start.
            PureSingleton<HBattleAutoMgr>.instance.SwitchIdleState();
        }

        public void Dispose()
        {
            isAiPlaying = false;
            triedList.Clear();
        }

        private bool TryMove()
        {
            // Skipped when the actor has already moved or a move was already tried this turn.
            if (curActorInfo.moveEnd || triedList.Contains(EActorAction.Move))
                return false;
            // The move is marked as tried before any check, so a move that finds no target is not
            // attempted again this turn.
            triedList.Add(EActorAction.Move);
            // No move is made when the normal attack already reaches a target. This check runs
            // FindTarget, which for grid skills also shows the explosion range.
            if (!curActorInfo.attackSkillEnd && FindTarget(curActorInfo.attackSkill) != null)
                return false;
            Point2 target = GetAiTarget();
            if (target == null)
                return false;
            List<Point2> path = HBattleAIUtil.GetTargetNearbyVacancy2(curActorInfo, VectorUtil.ToVector2(target));
            OutLog.BattleAiLog("---[AI]---向目标移动", target.x, target.y, path.Count);
            // A path of one point or fewer counts as nothing to move, so AiExecuteMove is only
            // called with two or more points.
            return path.Count > 1 && PureSingleton<HActorActionMgr>.instance.AiExecuteMove(path);
        }

        private bool TrySkill()
        {
            // Each action is marked as tried before use. A skill with no target, or one that fails
            // to execute, is therefore skipped on later calls in this turn.
            foreach (EActorAction action in skillOrder)
            {
                if (triedList.Contains(action))
                    continue;
                triedList.Add(action);
                HSkillInfo skillInfo = curActorInfo.GetSkillAndUse((ESkillType)action);
                // A null skill skips the target search, and the loop moves on to the next action.
                Point2 target = skillInfo == null ? null : FindTarget(skillInfo);
                // Returns on the first action that HActorActionMgr accepts; the remaining actions
                // stay untried for the next call.
                if (target != null && PureSingleton<HActorActionMgr>.instance.ExecuteAction(action, VectorUtil.ToVector2(target)))
                {
                    OutLog.BattleAiLog("---[AI]---使用技能", action, target.x, target.y);
                    return true;
                }
            }
            return false;
        }

        private Point2 FindTarget(HSkillInfo skillInfo)
        {
            if (skillInfo.cfgSkill.isNotNeedSelect)
                return VectorUtil.ToPoint2(skillInfo.cfgSkill.targetType == ETargetType.AllRandom ? HSkillUtil.GetRandomTarget() : curActorInfo.vector2);
            if (skillInfo.cfgSkill.isNeedSelectGrid)
            {
                //同玩家第一次点击：先在目标处展开爆炸范围，技能才能确认
                Point2 target = HBattleAIUtil.GetAttackAndExplodeRangeTarget(skillInfo);
                if (target != null)
                    HSkillUtil.ShowExplodeRange(curActorInfo, skillInfo, VectorUtil.ToVector2(target));
                return target;
            }
            return HBattleAIUtil.GetAttackRangeTarget(curActorInfo, skillInfo);
        }

        /// <summary>
        /// 按AI配置的顺序取第一个找得到的目标，最后是最近的敌人
        /// </summary>
        private Point2 GetAiTarget()
        {
            // When RandomAi yields null, only the nearest-enemy fallback is used.
            CardAICfg cfg = curActorInfo.RandomAi();
            // GetAiList gives grouped AI types, and SelectMany flattens them while keeping their
            // order.
            List<EAIType> aiList = cfg == null ? new List<EAIType>() : cfg.GetAiList().SelectMany(list => list).ToList();
            // Added after the configured types, so the list is never empty. For example, a config
            // of [[EnemyMinHp],[OurMinHp]] tries EnemyMinHp, then OurMinHp, then RecentlyEnemy.
            aiList.Add(EAIType.RecentlyEnemy);
            // Select is lazy, so GetTarget stops being called once a non-null target is found, and
            // later types are never evaluated.
            return aiList.Select(GetTarget).FirstOrDefault(target => target != null);
        }

        private Point2 GetTarget(EAIType aiType)
        {
            switch (aiType)
            {
                case EAIType.EnemyMinHp:
                    return HBattleAIUtil.GetEnemyMinHp();
                case EAIType.EnemyMaxFighting:
                    return HBattleAIUtil.GetEnemyMaxFighting();
                case EAIType.EnemyMinFighting:
                    return HBattleAIUtil.GetEnemyMinFighting();
                case EAIType.OurMinHp:
                    return HBattleAIUtil.GetOurMinHp();
                // Any type not listed, RecentlyEnemy included, falls through to the nearest enemy.
                default:
                    return HBattleAIUtil.GetRecentlyEnemy(ETargetType.Enemy);
            }
        }

        private HBattleActorInfo curActorInfo
        {
            // Read afresh on each access, so the AI always acts on whichever actor HBattleDataMgr
            // currently holds.
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }
    }
}
