/*
 * Static helpers that answer grid questions for battle skills. They find which actors on a set of
 * cells belong to the wanted side, check whether a skill can be aimed at a cell, check whether a
 * cell is in the current attack or move range, and work out the direction or cell that lies from
 * an attacker. Actor lookup goes through HBattleActorMgr.GetPositionTarget. Side checks are
 * relative to the acting actor, read from HBattleDataMgr through curActorInfo. Several helpers
 * catch exceptions, log them with OutLog and return null, false or the first range cell instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗技能目标点
    /// </summary>
    public class HBattleAttackTargetUtil
    {
        /// <summary>
        /// 获取目标点（对象）数组
        /// </summary>
        /// <returns></returns>
        public static List<HBattleActor> GetAttackTarget(List<Vector2> rangeList, ETargetType targetType)
        {
            // Each cell gives at most one actor. Empty cells and actors on the wrong side are
            // dropped, and the result follows rangeList order. A cell that appears twice in
            // rangeList adds its actor twice.
            List<HBattleActor> result = new List<HBattleActor>();
            rangeList.ForEach(vector =>
            {
                HBattleActor actor = GetPosActor(vector, targetType);
                // The Unity object truth test also drops destroyed actors, not only null
                // references.
                if (actor)
                    result.Add(actor);
            });
            return result;
        }

        public static HBattleActor GetPosActor(Vector2 vector,ETargetType targetType)
        {
            try
            {
                // Vector components are truncated to ints, so (2.7, 3.2) looks up cell (2, 3).
                HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)vector.x, (int)vector.y);
                // OurAndEnemy accepts whatever stands on the cell, including null for an empty
                // cell.
                if (targetType == ETargetType.OurAndEnemy)
                    return actor;
                // isEnemy is true for the enemy target types and for OurAndEnemy, and false for
                // the our-side types.
                bool isEnemy = GetTargetIsEnemy(targetType);

                // Sides are read relative to the acting actor. When the acting actor is ours, an
                // enemy target type picks actors flagged enemy or not flagged ours. When it is not
                // ours, the mapping flips: an enemy target type picks actors flagged ours or not
                // flagged enemy.
                if (curActorInfo.isOur)
                {
                    if (actor != null && actor.actorInfo.isEnemy == isEnemy)
                        return actor;
                    if (actor != null && actor.actorInfo.isOur == !isEnemy)
                        return actor;
                }
                else
                {
                    if (actor != null && actor.actorInfo.isOur == isEnemy)
                        return actor;
                    if (actor != null && actor.actorInfo.isEnemy == !isEnemy)
                        return actor;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and treated as no target.
                OutLog.LogError(ex.Message, ex.StackTrace);
                return null;
            }
            // Reached when the cell is empty or its actor fails both side checks.
            return null;
        }

        /// <summary>
        /// 技能是否可以攻击 目标 （大体上判断）
        /// </summary>
        public static bool SkillCanAttack(HBattleActorInfo attackActor, Vector2 targetPos,
           HSkillInfo skillInfo)
        {
            if (HSkillUtil.Empty(skillInfo))
            {
                return false;
            }
            try
            {
                // 需要选择对象
                if (skillInfo.cfgSkill.isNeedSelectTarget)
                {
                    // Target-selecting skills need an actor on the exact cell. From there only
                    // sides decide the answer; no range is checked in this branch.
                    HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)targetPos.x, (int)targetPos.y);
                    // 目标不在点上
                    if (actor == null)
                    {
                        return false;
                    }

                    // For enemy-targeting skills, OurAndEnemy accepts anyone; otherwise an
                    // attacker may not pick an actor from its own side. For friendly skills, the
                    // only rejection is an our-side attacker picking an enemy, so an enemy-side
                    // attacker passes with any target.
                    if (skillInfo.cfgSkill.targetIsEnemy)
                    {
                        // 如果怪物是目标敌我，那随便选一个我六个敌
                        if (skillInfo.cfgSkill.targetType == ETargetType.OurAndEnemy)
                            return true;
                        // 如果攻击人是敌人，选择范围是怪
                        if (attackActor.isEnemy && actor.actorInfo.isEnemy)
                            return false;
                        // 如果是我方，选择拉怪
                        if (attackActor.isOur && actor.actorInfo.isOur)
                            return false;
                    }
                    else
                    {
                        // 如果是主角，应该是选己方的，但是选了怪
                        if (attackActor.isOur && actor.actorInfo.isEnemy)
                            return false;
                    }

                    return true;
                }
                // 需要选择格子
                else if (skillInfo.cfgSkill.isNeedSelectGrid)
                {
                    // Grid-selecting skills are checked only for the several-target types and
                    // OurAndEnemy. Any other type falls through to false.
                    if (skillInfo.cfgSkill.targetType == ETargetType.EnemySeveral
                        || skillInfo.cfgSkill.targetType == ETargetType.OurSeveral
                        || skillInfo.cfgSkill.targetType == ETargetType.OurAndEnemy)
                    {
                        // 某个格子会被爆几产生几 个人
                        List<Vector2> actorList = HSkillUtil.GetExplodeRange(attackActor, skillInfo, targetPos);

                        for (int i = 0, size = actorList.Count; i < size; i++)
                        {
                            Vector2 vec = actorList[i];
                            // The first exploded cell holding an actor whose isEnemy flag equals
                            // the target type's side makes the skill usable. This comparison is
                            // absolute, not relative to the attacker as it is in GetPosActor.
                            HBattleActor v = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(vec);
                            if (v && v.actorInfo.isEnemy == GetTargetIsEnemy(skillInfo.cfgSkill.targetType))
                            {
                                return true;
                            }
                        }

                        // As a second chance, any actor that HSkillUtil reports for the skill's
                        // explosion range makes the skill usable.
                        List<HBattleActor> tempActorList = HSkillUtil.GetExplodeRangeActor(skillInfo);
                        
                        if (tempActorList.Count > 0)
                        {
                            return true;
                        }
                    }
                }
                // 不需要选择-加血
                else if (skillInfo.cfgSkill.isNotNeedSelect)
                {
                    // Skills that need no selection are always usable once the skill info is
                    // non-empty.
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method then returns false.
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// 目标在攻击范围内
        /// </summary>
        public static bool TargetNodeByAttackList(Vector2 vector2)
        {
            // Uses Unity's Vector2 ==, which compares with a small tolerance, so near-equal float
            // cells also match.
            return PureSingleton<HBattleQuadMgr>.instance.attackRangeList.Any(vec => vec == vector2);
        }

        /// <summary>
        /// 目标在移动范围内
        /// </summary>
        public static bool TargetNodeByMoveList(Vector2 vector2)
        {
            return PureSingleton<HBattleQuadMgr>.instance.moveList.Any(vec => vec == vector2);
        }

        /// <summary>
        /// 攻击方被攻击方的方向
        /// </summary>
        public static EDirection GetDirection(Vector2 attackPos, Vector2 targetPos)
        {
            // The horizontal offset wins. An attacker at (5,3) and a target at (2,9) gives Left,
            // even though the vertical gap is larger.
            if (attackPos.x - targetPos.x > 0)
            {
                return EDirection.Left;
            }
            if (attackPos.x - targetPos.x < 0)
            {
                return EDirection.Right;
            }

            // y is compared only when both are in the same column; a larger target y means Up.
            if (attackPos.y - targetPos.y < 0)
            {
                return EDirection.Up;
            }

            if (attackPos.y - targetPos.y > 0)
            {
                return EDirection.Down;
            }


            // The same cell falls back to Up.
            return EDirection.Up;
        }

        /// <summary>
        /// 获取范围内当前方向上的格子
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetOrientationVector2(Vector2 attackVector2, EDirection direction, List<Vector2> rangeList)
        {
            // An empty range returns Vector2.zero, a cell that CheckRange in HBattleNodeUtil
            // treats as off the map.
            if (rangeList.Count == 0)
                return Vector2.zero;

            try
            {
                // Returns the first cell in list order that lies strictly in the given direction
                // on the attacker's row or column, not necessarily the nearest. For Up from (3,3)
                // with the list [(3,6),(3,4)], the result is (3,6).
                for (int i = 0, size = rangeList.Count; i < size; i++)
                {
                    Vector2 curVector = rangeList[i];
                    switch (direction)
                    {
                        case EDirection.Up:
                            if (curVector.x == attackVector2.x && curVector.y > attackVector2.y)
                                return curVector;
                            break;
                        case EDirection.Right:
                            if (curVector.x > attackVector2.x && curVector.y == attackVector2.y)
                                return curVector;
                            break;
                        case EDirection.Down:
                            if (curVector.x == attackVector2.x && curVector.y < attackVector2.y)
                                return curVector;
                            break;
                        case EDirection.Left:
                            if (curVector.x < attackVector2.x && curVector.y == attackVector2.y)
                                return curVector;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }

            // When no cell lies in that direction, or an exception was logged, the first range
            // cell is used.
            return rangeList[0];
        }

        /// <summary>
        /// 指定可选择的目标阵营
        /// </summary>
        /// <param name="targetType">ET target type.</param>
        public static bool GetTargetIsEnemy(ETargetType targetType)
        {
            // OurAndEnemy counts as the enemy side here.
            return targetType == ETargetType.Enemy
                || targetType == ETargetType.EnemySeveral
                || targetType == ETargetType.EnemyAll
                || targetType == ETargetType.OurAndEnemy;
        }

        /// <summary>
        /// The acting actor is read from HBattleDataMgr on every access and is not cached.
        /// </summary>
        public static HBattleActorInfo curActorInfo
        {
            get
            {
                return PureSingleton<HBattleDataMgr>.instance.curActorInfo;
            }
        }
    }
}
