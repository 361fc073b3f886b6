/*
 * Supplies the battle AI with target cells and move paths for the current actor, which it reads
 * from HBattleDataMgr on every access. Target finders either sort one side's unit list by fighting
 * power or hp, or search outward from a cell through offset buckets that AppendNode builds once
 * and caches until the map size changes. Most found targets pass through GetBossNearest, so a
 * large boss resolves to its cell nearest the attacker. GetTargetNearbyVacancy2 picks a
 * destination with GetTargetNearbyVacancy, then routes to it with HAStar. Most methods catch and
 * log exceptions and return null, an empty list or the input position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗AI工具类
    /// </summary>
    public class HBattleAIUtil
    {
        /// <summary>
        /// Offset buckets shared by all callers, indexed 0..NODE_MAX, along with the map width and
        /// height they were built for.
        /// </summary>
        private static List<List<Vector2>> _appendNode;
        private static int _appendWidth, _appendHeight;

        /// <summary>
        /// 获取敌方最大战力机体
        /// </summary>
        public static Point2 GetEnemyMaxFighting()
        {
            try
            {
                OutLog.BattleTimeLog("---Start  检测敌方战斗力最高的卡牌", Time.time);
                List<HBattleActor> rolesList = GetEnemyList();

                rolesList.Sort((HBattleActor lift, HBattleActor right) =>
                {
                    // The comparator never returns 0 and puts higher Fighting first, so element 0
                    // is the strongest unit.
                    return lift.actorInfo.Fighting() < right.actorInfo.Fighting() ? 1 : -1;
                });
                OutLog.BattleTimeLog("-----End  检测敌方战斗力最高的卡牌", Time.time);
                // An empty list gives null. Otherwise the result is the unit's cell, or for a
                // large boss its cell nearest the current actor.
                return rolesList.Count == 0 ? null : GetBossNearest(VectorUtil.ToPoint2(rolesList[0].actorInfo.vector2), curActorInfo);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 获取敌方最小战力机体
        /// </summary>
        public static Point2 GetEnemyMinFighting()
        {
            try
            {
                OutLog.BattleTimeLog("---Start  检测敌方战斗力最低的卡牌", Time.time);
                List<HBattleActor> rolesList = GetEnemyList();

                rolesList.Sort((HBattleActor lift, HBattleActor right) =>
                {
                    // Ascending Fighting, so element 0 is the weakest unit.
                    return lift.actorInfo.Fighting() < right.actorInfo.Fighting() ? -1 : 1;
                });
                OutLog.BattleTimeLog("-----End  检测敌方战斗力最低的卡牌", Time.time);
                return rolesList.Count == 0 ? null : GetBossNearest(VectorUtil.ToPoint2(rolesList[0].actorInfo.vector2), curActorInfo);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 获取敌方最小血量的机体
        /// </summary>
        public static Point2 GetEnemyMinHp()
        {
            try
            {
                OutLog.BattleTimeLog("---Start  检测敌人最小血量的机体", Time.time);
                List<HBattleActor> rolesList = GetEnemyList();

                rolesList.Sort((HBattleActor lift, HBattleActor right) =>
                {
                    // Lowest hp first.
                    return lift.actorInfo.hp < right.actorInfo.hp ? -1 : 1;
                });
                OutLog.BattleTimeLog("-----End  检测敌人最小血量的机体", Time.time);
                return rolesList.Count == 0 ? null : GetBossNearest(VectorUtil.ToPoint2(rolesList[0].actorInfo.vector2), curActorInfo);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 获取我方最小血量的机体
        /// </summary>
        public static Point2 GetOurMinHp()
        {
            try
            {
                OutLog.BattleTimeLog("---Start  检测我方小于60%的机体", Time.time);
                List<HBattleActor> rolesList = GetOurList();

                // Only units below 60% hp ratio qualify. Among them, the one with the lowest
                // absolute hp is chosen.
                List<HBattleActor> hpList = rolesList.Where(
                    (tempActor) =>
                    {
                        return tempActor.actorInfo.hpRatio < 0.6f;
                    }).ToList();

                hpList.Sort((HBattleActor lift, HBattleActor right) =>
                {
                    return lift.actorInfo.hp < right.actorInfo.hp ? -1 : 1;
                });
                OutLog.BattleTimeLog("-----End  检测我方小于60%的机体", Time.time);
                // Unlike the enemy finders, this returns the unit's own cell without
                // GetBossNearest, and returns null when nobody is under 60%.
                return hpList.Count == 0 ? null : VectorUtil.ToPoint2(hpList[0].actorInfo.vector2);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 目标是否在攻击范围内
        /// </summary>
        public static bool CanAttackTarget(HBattleActor mTargetActor, SkillCfg cfgSkill)
        {
            OutLog.BattleTimeLog("---Start  目标是否在攻击范围内", Time.time);

            // Collects the units reached by the skill's configured attack range and target type,
            // then checks whether the given actor is among them.
            List<HBattleActor> nowActor = HBattleAttackTargetUtil.GetAttackTarget(cfgSkill.attackRangeList, cfgSkill.targetType);

            OutLog.BattleTimeLog("-----End  目标是否在攻击范围内", Time.time);
            return nowActor.Contains(mTargetActor);
        }

        /// <summary>
        /// 获取攻击和爆炸范围内的目标坐标
        /// </summary>
        public static Point2 GetAttackAndExplodeRangeTarget(HSkillInfo skillInfo)
        {
            // An empty skill returns a new Point2 rather than null, as does an exception below.
            if(HSkillUtil.Empty(skillInfo))
            {
                return new Point2();
            }
            try
            {
                Point2 nearestTargetAttackPos = GetAttackRangeTarget(curActorInfo, skillInfo);
                // Explosion tests run only when nothing is in plain attack range and the skill
                // needs a grid cell picked. Among the first four range cells, the first whose
                // explosion area holds any unit is taken.
                if (nearestTargetAttackPos == null && skillInfo.cfgSkill.isNeedSelectGrid)
                {
                    for (int i = 0; i < skillInfo.cfgSkill.attackRangeList.Count; i++)
                    {
                        Point2 pointTmp = VectorUtil.ToPoint2(skillInfo.cfgSkill.attackRangeList[i]);

                        //AOE技能只找上下左右，第5、6、7、8个有前后左右的点要过滤掉；
                        if (i < 4)
                        {
                            HSkillUtil.ShowExplodeRange(curActorInfo, skillInfo, VectorUtil.ToVector2(pointTmp));
                            List<HBattleActor> actorList = HSkillUtil.GetExplodeRangeActor(skillInfo);
                            if (actorList.Count > 0)
                            {
                                nearestTargetAttackPos = pointTmp;
                                break;
                            }
                        }
                    }
                }

                // If both searches found nothing, GetBossNearest passes the null back.
                return GetBossNearest(nearestTargetAttackPos, curActorInfo);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return new Point2();
            }
        }

        /// <summary>
        /// 根据当前实体，获取到攻击范围内最近的目标
        /// </summary>
        public static Point2 GetAttackRangeTarget(HBattleActorInfo actorInfo, HSkillInfo skillInfo)
        {
            if (HSkillUtil.Empty(skillInfo))
            {
                return null;
            }

            // Showing the range refreshes HBattleQuadMgr.attackRangeList, which the next line
            // reads, so these two calls must stay in this order.
            PureSingleton<HBattleQuadMgr>.instance.ShowAttackRangeQuad(HSkillUtil.GetSkillRangeList(actorInfo, skillInfo), actorInfo.isEnemy);
            List<HBattleActor> actorList = HBattleAttackTargetUtil.GetAttackTarget(PureSingleton<HBattleQuadMgr>.instance.attackRangeList, skillInfo.cfgSkill.targetType);

            // No unit in range gives null. A single unit is returned directly, with no distance
            // scan.
            if (actorList.Count == 0)
            {
                return null;
            }
            if (actorList.Count == 1)
            {
                return GetBossNearest(VectorUtil.ToPoint2(actorList[0].actorInfo.vector2), actorInfo);
            }

            try
            {
                OutLog.BattleTimeLog("---Start  获取攻击范围内最近的目标", Time.time);
                // With several units in range, scans the offset buckets from index 0 upward and
                // returns the first unit found on a scanned cell. If none matches, it returns
                // null.
                for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
                {
                    List<Vector2> currentNode = AppendNode(index);

                    int nodeCount = currentNode.Count, actorCount = actorList.Count;
                    for (int j = 0; j < nodeCount; j++)
                    {
                        Vector2 vector2 = currentNode[j];
                        // The scan is centred on curActorInfo's position; actorInfo supplies the
                        // skill range above and the attacker for GetBossNearest.
                        Vector2 posXY = curActorInfo.vector2 + vector2;
                        // Cells outside the map are skipped.
                        if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(posXY))
                        {
                            continue;
                        }

                        for (int k = 0; k < actorCount; k++)
                        {
                            HBattleActor actor = actorList[k];
                            if (actor.actorInfo.vector2.Equals(posXY))
                            {
                                OutLog.BattleTimeLog("-----End  获取攻击范围内最近的目标", Time.time);
                                return GetBossNearest(VectorUtil.ToPoint2(actor.actorInfo.vector2), actorInfo);
                            }
                        }
                    }
                }
                OutLog.BattleTimeLog("-----End  获取攻击范围内最近的目标", Time.time);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// 检测距离自己最近的敌人
        /// </summary>
        public static Point2 GetRecentlyEnemy(ETargetType targetType)
        {
            try
            {
                OutLog.BattleTimeLog("---Start  检测距离自己最近的敌人", Time.time);
                // Uses the same bucket scan as GetAttackRangeTarget, but tests every cell rather
                // than a target list. The first cell holding a unit of targetType wins, and null
                // is returned if none does.
                for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
                {
                    List<Vector2> currentNode = AppendNode(index);

                    int nodeCount = currentNode.Count;
                    for (int j = 0; j < nodeCount; j++)
                    {
                        Vector2 vector2 = currentNode[j];
                        Vector2 posXY = curActorInfo.vector2 + vector2;
                        if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(posXY))
                        {
                            continue;
                        }
                        HBattleActor battle = HBattleAttackTargetUtil.GetPosActor(posXY, targetType);
                        // Unity object truth test, false for null or a destroyed actor.
                        if (battle)
                        {
                            OutLog.BattleTimeLog("-----End  检测距离自己最近的敌人", Time.time);
                            return GetBossNearest(VectorUtil.ToPoint2(battle.actorInfo.vector2), curActorInfo);
                        }
                    }
                }
                OutLog.BattleTimeLog("-----End  检测距离自己最近的敌人", Time.time);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// 获取目标附近的空位
        /// </summary>
        public static List<Point2> GetTargetNearbyVacancy2(HBattleActorInfo actorInfo, Vector2 targetPos)
        {
            // Already standing on the target means no move.
            if (actorInfo.vector2.Equals(targetPos))
            {
                return new List<Point2>();
            }
            // gVec2 is the chosen destination. If it is the actor's own cell, no path is returned.
            Vector2 gVec2 = GetTargetNearbyVacancy(actorInfo, targetPos);
            if (gVec2 == actorInfo.vector2)
            {
                return new List<Point2>();
            }
            try
            {
                // The first attempt treats cells of same-side units as passable (ourIsBarrier
                // true).
                List<Point2> point2List = HAStar.SeekRoad(actorInfo, gVec2, actorInfo.camp, true);

                // No route was found, so the actor moves instead to its reachable node closest to
                // the destination.
                if (point2List.Count == 0)
                {
                    List<Vector2> nodeList = HBattleMoveUtil.GetMoveNode(actorInfo);
                    Vector2 vector2TMP = HBattleMoveUtil.GetClosestToTheTarget(nodeList, gVec2);

                    return HBattleMoveUtil.GetStarStateToList(vector2TMP, false);
                }

                if (point2List.Count > 1)
                {
                    // Trims the route to the actor's movement, then drops trailing cells that hold
                    // units.
                    List<Point2> point2ListTMP = HBattleMoveUtil.GetCanMoveTarget(point2List, actorInfo.movement);
                    GetCanMoveList(point2ListTMP);

                    // If the trimmed route has fewer than two points or still ends on an occupied
                    // cell, searches again with every occupied cell as a barrier, using the same
                    // fallback and trimming. That second result is returned without re-checking
                    // its last cell.
                    if (point2ListTMP.Count < 2 || PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(VectorUtil.ToVector2(point2ListTMP[point2ListTMP.Count - 1])))
                    {
                        point2List = HAStar.SeekRoad(actorInfo, gVec2, actorInfo.camp, false);
                        if (point2List.Count == 0)
                        {
                            List<Vector2> nodeList = HBattleMoveUtil.GetMoveNode(actorInfo);
                            Vector2 vector2TMP = HBattleMoveUtil.GetClosestToTheTarget(nodeList, gVec2);

                            return HBattleMoveUtil.GetStarStateToList(vector2TMP, false);
                        }

                        point2ListTMP = HBattleMoveUtil.GetCanMoveTarget(point2List, actorInfo.movement);
                        GetCanMoveList(point2ListTMP);
                    }
                    return point2ListTMP;
                }
                // A route of a single point yields no movement.
                return new List<Point2>();
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return new List<Point2>();
            }
        }

        /// <summary>
        /// 获取目标附近的空位（根据可走的格子按照顺序获取格子）
        /// </summary>
        public static Vector2 GetTargetNearbyVacancy(HBattleActorInfo actorInfo, Vector2 targetPos)
        {
            try
            {
                if (actorInfo.vector2.Equals(targetPos))
                {
                    return targetPos;
                }
                // No unit at the target, so the target cell itself is the destination.
                HBattleActor target = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(targetPos);
                if (target == null)
                {
                    return targetPos;
                }
                List<Vector2> attackTarget = new List<Vector2>();

                // Gathers range cells of the attack skill and the active skill around targetPos at
                // the target's altitude, each only while its ...End flag is false.
                if (!actorInfo.attackSkillEnd)
                {
                    attackTarget = HSkillUtil.GetSkillRangeList(target.actorInfo.altitude, actorInfo.attackSkill, targetPos);
                }
                if (!actorInfo.activeSkillEnd)
                {
                    attackTarget.AddRange(HSkillUtil.GetSkillRangeList(target.actorInfo.altitude, actorInfo.activeSkill, targetPos));
                }
                // If the actor already stands in that set, it stays where it is.
                if (attackTarget.Contains(actorInfo.vector2))
                {
                    return actorInfo.vector2;
                }

                // Otherwise takes the unoccupied cell of the set closest to the actor's position.
                // FilterActor empties attackTarget in the process.
                return HBattleMoveUtil.GetClosestToTheTarget(HBattleAIUtil.FilterActor(attackTarget), actorInfo.vector2);
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return targetPos;
            }
        }

        /// <summary>
        /// 获取目标附近的空位（根据8个方向顺序获取格子）
        /// </summary>
        public static Vector2 GetTargetNearbyVacancy(Vector2 targetPos)
        {
            // Returns targetPos unchanged in four cases: no unit stands there, that unit's
            // GameObject is inactive, no empty cell lies within the scanned buckets, or an
            // exception occurs.
            HBattleActor mVictimActor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)targetPos.x, (int)targetPos.y);
            if (mVictimActor)
            {
                if (!mVictimActor.gameObject.activeSelf)
                {
                    return targetPos;
                }
                try
                {
                    OutLog.BattleTimeLog("---Start  获取目标附近的空位", Time.time);
                    Dictionary<int, Dictionary<int, HAStarState>> mActorNodes = PureSingleton<HBattleNodeUtil>.instance.GetActorNodes();
                    // Scans the buckets outward from the target and returns the first in-map cell
                    // whose node type is Empty. Within a bucket, axis cells come before off-axis
                    // ones, in the order AppendNode built them.
                    for (int index = 0; index <= HBattleRule.NODE_MAX; index++)
                    {
                        List<Vector2> currentNode = AppendNode(index);
                        int nCount = currentNode.Count;
                        for (int j = 0; j < nCount; j++)
                        {
                            Vector2 vector2 = currentNode[j];
                            Vector2 posXY = vector2 + targetPos;
                            if (!PureSingleton<HBattleNodeUtil>.instance.CheckRange(posXY))
                            {
                                continue;
                            }
                            HAStarState mState = PureSingleton<HBattleNodeUtil>.instance.GetNodeState(posXY, mActorNodes);
                            if (mState.type == NodeType.Empty)
                            {
                                return posXY;
                            }
                        }
                    }
                    OutLog.BattleTimeLog("-----End  获取目标附近的空位", Time.time);
                }
                catch (System.Exception ex)
                {
                    OutLog.LogError(ex.Message, ex.StackTrace);
                }
            }
            return targetPos;
        }

        /// <summary>
        /// 过滤掉存在单位的空位
        /// </summary>
        public static List<Vector2> FilterActor(List<Vector2> list)
        {
            // Keeps only positions with no unit on them. The input list is cleared afterwards, so
            // the caller loses its contents. After an exception, the partial result is returned.
            List<Vector2> result = new List<Vector2>();
            try
            {
                list.ForEach(vector =>
                {
                    if (PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(vector) == null)
                    {
                        result.Add(vector);
                    }
                });
                list.Clear();
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 生成偏移坐标
        /// </summary>
        public static List<Vector2> AppendNode(int index)
        {
            // A negative index reads bucket 0, and an index past NODE_MAX gets a new empty list.
            index = index < 0 ? 0 : index;

            // The cache is built on first use and rebuilt whenever the map width or height differs
            // from the size it was built for.
            if (_appendNode == null || _appendWidth != mapInfo.width || _appendHeight != mapInfo.height)
            {
                OutLog.BattleTimeLog("---Start  初始化AppendNode", Time.time);
                _appendWidth = mapInfo.width;
                _appendHeight = mapInfo.height;
                _appendNode = new List<List<Vector2>>();
                for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
                {
                    _appendNode.Add(new List<Vector2>());
                }

                // Axis directions go in first and the four diagonal quadrants after, which fixes
                // the order of cells within each bucket.
                ToDirection(_appendNode, -1, 0);
                ToDirection(_appendNode, 1, 0);
                ToDirection(_appendNode, 0, -1);
                ToDirection(_appendNode, 0, 1);
                ToDirection(_appendNode, -1, -1, true);
                ToDirection(_appendNode, -1, 1, true);
                ToDirection(_appendNode, 1, -1, true);
                ToDirection(_appendNode, 1, 1, true);
                OutLog.BattleTimeLog("-----End  初始化AppendNode", Time.time);
            }
            // The returned bucket is the cached list itself, shared by every caller, so callers
            // must not modify it.
            return _appendNode.Count > index ? _appendNode[index] : new List<Vector2>();
        }

        /// <summary>
        /// In slant mode, fills the whole quadrant addedX*i by addedY*j for i and j in 0..NODE_MAX;
        /// otherwise fills only the ray addedX*i, addedY*i. Offsets larger than the map in either
        /// axis are skipped. Each offset goes into the bucket numbered by VectorUtil.AbsSum, and
        /// offsets whose number exceeds NODE_MAX are dropped. Contains stops duplicates, such as
        /// the zero offset or axis cells a quadrant revisits.
        /// </summary>
        private static void ToDirection(List<List<Vector2>> mAppendNode, int addedX, int addedY, bool slant = false)
        {
            Vector2 vector2;
            if (slant)
            {
                for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
                {
                    for (int j = 0; j <= HBattleRule.NODE_MAX; j++)
                    {
                        vector2 = new Vector2(addedX * i, addedY * j);
                        if (Mathf.Abs(vector2.x) > mapInfo.width || Mathf.Abs(vector2.y) > mapInfo.height)
                        {
                            continue;
                        }
                        int vecP = (int)VectorUtil.AbsSum(vector2);
                        if (mAppendNode.Count > vecP && !mAppendNode[vecP].Contains(vector2))
                        {
                            mAppendNode[vecP].Add(vector2);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i <= HBattleRule.NODE_MAX; i++)
                {
                    vector2 = new Vector2(addedX * i, addedY * i);
                    if (Mathf.Abs(vector2.x) > mapInfo.width || Mathf.Abs(vector2.y) > mapInfo.height)
                    {
                        continue;
                    }

                    int vecP = (int)VectorUtil.AbsSum(vector2);
                    if (mAppendNode.Count > vecP && !mAppendNode[vecP].Contains(vector2))
                    {
                        mAppendNode[vecP].Add(vector2);
                    }
                }
            }
        }

        /// <summary>
        /// 针对大型boss获取距离攻击方最近的一个格子
        /// </summary>
        private static Point2 GetBossNearest(Point2 targetPos, HBattleActorInfo attackInfo)
        {
            // A null target stays null.
            if (targetPos == null)
            {
                return null;
            }

            HBattleActor targetActor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(VectorUtil.ToVector2(targetPos));
            // For a unit flagged isLargeBoss, replaces the given cell with the cell of its
            // GetGridRound9 set closest to the attacker. Any other cell is returned unchanged.
            if (targetActor && targetActor.actorInfo.isLargeBoss)
            {
                return VectorUtil.ToPoint2(HBattleMoveUtil.GetClosestToTheTarget(targetActor.actorInfo.GetGridRound9(), attackInfo.vector2));
            }
            else
            {
                return targetPos;
            }
        }

        /// <summary>
        /// Removes trailing cells that hold a unit while more than two entries remain, stopping at
        /// the first free last cell. For example, [a, b, c, d] with d occupied and c free becomes
        /// [a, b, c]. The list is changed in place and never cut below two entries.
        /// </summary>
        private static void GetCanMoveList(List<Point2> list)
        {
            while (list.Count > 2)
            {
                if (PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(VectorUtil.ToVector2(list[list.Count - 1])))
                {
                    list.RemoveAt(list.Count - 1);
                }
                else
                {
                    break;
                }
            }
        }

        private static List<HBattleActor> GetOurList()
        {
            // Picks the list by the current actor's isOur flag: roleList when set, otherwise
            // enemyList.
            return curActorInfo.isOur ? PureSingleton<HBattleActorMgr>.instance.roleList : PureSingleton<HBattleActorMgr>.instance.enemyList;
        }
        private static List<HBattleActor> GetEnemyList()
        {
            // The opposing side: roleList when the current actor isEnemy, otherwise enemyList.
            return curActorInfo.isEnemy ? PureSingleton<HBattleActorMgr>.instance.roleList : PureSingleton<HBattleActorMgr>.instance.enemyList;
        }

        public static HBattleActorInfo curActorInfo
        {
            // Each access reads HBattleDataMgr afresh, so the value follows the manager's current
            // actor.
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }
        private static HBattleMapInfo mapInfo
        {
            // Read from HBattleDataMgr on each access. AppendNode compares its size with the
            // cached one to decide on a rebuild.
            get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
        }
    }
}
