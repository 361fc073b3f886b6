/*
 * Works out which cells the current actor can move to, and trims paths to a movement budget.
 * GetMoveNode collects every cell within Manhattan distance movement of the actor, nearest first,
 * into moveNodeVoList. JudgeEffective then checks each candidate with A* and adds reachable end
 * cells to result. The delayed form spreads this work over frames with a timer and clears
 * isGetMove when it finishes; the AI overload runs it at once and returns result. The shared
 * static state (result, moveNodeVoList, starList) is reset by every GetMoveNode call, so a new
 * call discards the previous search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗移动辅助方法
    /// </summary>
    public class HBattleMoveUtil
    {
        /// <summary>
        /// 是否获取移动点
        /// </summary>
        public static bool isGetMove;

        /// <summary>
        /// Reachable destination cells from the latest search, with no duplicates and no occupied
        /// cells. The delayed search fills it over several frames, so it is complete only once
        /// isGetMove is false.
        /// </summary>
        public static List<Vector2> result { get; private set; }

        /// <summary>
        /// 节点信息
        /// </summary>
        static Dictionary<int, Dictionary<int, HAStarState>> starList;
        /// <summary>
        /// Candidate cells waiting for a path check, nearest first. ExecuteSeekRoad consumes them
        /// from the front.
        /// </summary>
        static List<Vector2> moveNodeVoList;
        /// <summary>
        /// 获取移动节点
        /// </summary>
        public static void GetMoveNode(HBattleActorInfo actorInfo, bool isDelay)
        {
            result = new List<Vector2>();
            moveNodeVoList = new List<Vector2>();
            // The node table, with actor positions marked, is taken once per search. Actor moves
            // during a delayed search are not reflected in it.
            starList = PureSingleton<HBattleNodeUtil>.instance.GetActorNodes();

            // 角色移动能力
            int movement = actorInfo.movement;
            List<Vector2> tmpMoveNodeList = new List<Vector2>();

            // 获取距离角色x=1、y=1、x=-1、y=-1的基础点
            for (int i = -movement; i <= movement; i++)
            {
                for (int j = -movement; j <= movement; j++)
                {
                    // This builds a diamond of offsets. Movement 2 gives 12 offsets: every cell
                    // with |i|+|j| at most 2, except the origin.
                    if (Mathf.Abs(i) + Mathf.Abs(j) <= movement)
                    {
                        if (i == 0 && j == 0)
                            continue;
                        tmpMoveNodeList.Add(new Vector2(i, j));
                    }
                }
            }

            // 以距1距1的距离，来筛选可以移动到的点
            var sortedData = from m in tmpMoveNodeList orderby m.magnitude select m;
            // Sorted by Euclidean length. For movement 2 the four neighbours come first, then the
            // four diagonals (length about 1.41), then the four straight two-step cells.
            tmpMoveNodeList = sortedData.ToList();

            tmpMoveNodeList.ForEach((Vector2 vo) =>
            {
                // Offsets become absolute cells around the actor, and some of these can fall off
                // the map.
                moveNodeVoList.Add(new Vector2(actorInfo.x + vo.x, actorInfo.y + vo.y));
            });

            // Without isDelay nothing is checked here; the caller must run the checks, as the AI
            // overload does.
            if (isDelay)
            {
                isGetMove = true;
                ExecuteSeekRoad(actorInfo.x, actorInfo.y);
            }
        }

        /// <summary>
        /// 利用延迟，避免一次性计算带来的等待
        /// </summary>
        static void ExecuteSeekRoad(int x, int y)
        {
            // The chain of ticks stops only when the queue is empty, and that is the only place
            // isGetMove is cleared.
            if (moveNodeVoList.Count == 0)
            {
                isGetMove = false;
                return;
            }

            // Each tick runs one frame later and schedules the next tick when it is done.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1,
                () =>
                {
                    // j starts at 1 and rises only for cells that pass the cheap checks. Each tick
                    // therefore runs at most three A* searches (j reaches 4), while it can discard
                    // any number of rejected cells.
                    int j = 1;
                    while (moveNodeVoList.Count > 0)
                    {
                        bool isPath = true;
                        Vector2 vector = moveNodeVoList[0];
                        moveNodeVoList.RemoveAt(0);

                        // Cells with an actor, cells outside the 1-based map and cells marked
                        // Barrier are rejected before any path search.
                        if (PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)vector.x, (int)vector.y) != null)
                        {
                            isPath = false;
                        }
                        else if (vector.x < 1 || vector.x > mapInfo.width
                            || vector.y < 1 || vector.y > mapInfo.height)
                        {
                            isPath = false;
                        }
                        else if (PureSingleton<HBattleNodeUtil>.instance.GetNodeState(vector).type
                            == NodeType.Barrier)
                        {
                            isPath = false;
                        }

                        if (isPath)
                        {
                            JudgeEffective(x, y, vector);
                            j++;
                        }

                        if (j > 3 || moveNodeVoList.Count == 0)
                            break;
                    }
                    // Called after every tick, including the last; the empty check at the top then
                    // ends the chain.
                    ExecuteSeekRoad(x, y);
                });
        }

        /// <summary>
        /// 移动预测（此方法用于AI） 
        /// </summary>
        public static List<Vector2> GetMoveNode(HBattleActorInfo actorInfo)
        {
            GetMoveNode(actorInfo,false);

            // Unlike the delayed path, candidates are not filtered first for occupants, map bounds
            // or barriers. Only JudgeEffective's A* call and its occupant check decide.
            moveNodeVoList.ForEach((Vector2 vo) =>
            {
                JudgeEffective(actorInfo.x, actorInfo.y, vo);
            });
            return result;
        }

        /// <summary>
        /// 计算有效寻路点
        /// </summary>
        static void JudgeEffective(int x, int y, Vector2 vector)
        {
            // A* runs on the starList snapshot with the acting actor's camp, jump and movement.
            // The recorded destination is the last cell of the returned path, not the requested
            // vector.
            List<Point2> pathList = HAStar.SeekRoad(starList, x, y, VectorUtil.Ix(vector), VectorUtil.Iy(vector),
                curActorInfo.camp, curActorInfo.jump, curActorInfo.movement, true);
            // An empty path means no route to the cell was found.
            if (pathList.Count == 0)
                return;

            Vector2 lastVec = VectorUtil.ToVector2(pathList[pathList.Count - 1]);
            // 如果最后一个点在寻找点范围内、而且当前选择的目标点没有被选择
            if (!result.Contains(lastVec) && PureSingleton<HBattleActorMgr>.instance.GetPositionTarget((int)lastVec.x, (int)lastVec.y) == null)
            {
                result.Add(lastVec);
            }
        }

        /// <summary>
        /// 修复路点，根据当前移动能力，来决定能走多远
        /// </summary>
        public static List<HAStarState> GetRepairList(List<HAStarState> mList, int mMovement)
        {
            // The first state is the start cell and is kept at no cost. Each later cell is kept
            // while the remaining budget covers its cost. With movement 3 and costs [-,1,2,1], the
            // first three cells are kept and the fourth is dropped because 0 remains.
            float mov = mMovement;
            List<HAStarState> list = new List<HAStarState>();
            for (int i = 0; i < mList.Count; i++)
            {
                HAStarState point = mList[i];
                if (i == 0)
                {
                    list.Add(point);
                    continue;
                }
                if (mov >= point.consumeMovement)
                {
                    list.Add(point);
                    mov -= point.consumeMovement;
                }
                else break;
            }
            return list;
        }

        /// <summary>
        /// 获取（point2的集合）
        /// </summary>
        /// <param name="mTargetPos">M target position.</param>
        /// <param name="isMovement">Is movement.</param>
        public static List<Point2> GetStarStateToList(Vector2 mTargetPos, bool isMovement)
        {
            // If the actor already stands on the target, the path is empty.
            if (curActorInfo.vector2 == mTargetPos)
                return new List<Point2>();

            // When isMovement is false, the movement stat is replaced by a budget of 999.
            List<Point2> mList = HAStar.SeekRoad(curActorInfo.x, curActorInfo.y, 
                (int)mTargetPos.x, (int)mTargetPos.y, curActorInfo.camp, curActorInfo.jump,
                isMovement ? curActorInfo.movement : 999, true);

            // An occupied end cell is only logged for the AI, and the path is still returned.
            if (mList.Count > 0 && PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(VectorUtil.ToVector2(mList[mList.Count - 1])))
            {
                OutLog.BattleAiLog("---[AI]---目标点已有敌人");
            }

            return mList;
        }
        
        /// <summary>
        ///找出距离目标距离最近的点
        /// </summary>
        /// <returns>The closest to the target.</returns>
        /// <param name="vectorList">Vector list.</param>
        /// <param name="targetPos">Target position.</param>
        public static Vector2 GetClosestToTheTarget(List<Vector2> vectorList, Vector2 targetPos)
        {
            // Distance is Manhattan and the starting best is 99. Nodes 99 or more cells away are
            // ignored, and an empty or entirely distant list returns targetPos itself. On ties the
            // earlier node is kept.
            float lastNum = 99f;
            Vector2 tempTarget = targetPos;

            vectorList.ForEach((node) =>
            {
                float num = Mathf.Abs(targetPos.x - node.x) + Mathf.Abs(targetPos.y - node.y);
                if (num < lastNum)
                {
                    tempTarget = node;
                    lastNum = num;
                }
            });
            return tempTarget;
        }

        /// <summary>
        /// Gets the can move target. 获取可以移动到的格子
        /// </summary>
        /// <returns>The can move target.</returns>
        /// <param name="nodeList">Node list.</param>
        /// <param name="movement">Movement.</param>
        public static List<Point2> GetCanMoveTarget(List<Point2> nodeList, float movement)
        {
            // A fresh node table with actor marks is used for cost lookup. A path cell outside the
            // map throws KeyNotFoundException.
            Dictionary<int, Dictionary<int, HAStarState>> starList = PureSingleton<HBattleNodeUtil>.instance.GetActorNodes();
            int nodeSize = nodeList.Count;
            int i = 0;
            float tempMovement = 0f;

            // Costs are summed from the second cell. i stops at the first cell that goes over the
            // budget, and GetRange(0, i) keeps the cells before it. Movement 2 with costs
            // [-,1,1,1] stops at i=3 and returns three cells: the start plus two. If the budget is
            // never exceeded, the whole path is kept.
            for (i = 1; i < nodeSize; i++)
            {
                HAStarState state = starList[nodeList[i].x][nodeList[i].y];
                tempMovement += state.consumeMovement;
                // 如果超过了AI的移动能力，就停止循环
                if (tempMovement > movement)
                    break;
            }
            // A path with fewer than two cells is returned as the same list object.
            return nodeSize < 2 ? nodeList : nodeList.GetRange(0, i);
        }

        /// <summary>
        /// 获取point2的集合
        /// </summary>
        /// <returns>The star state to list.</returns>
        /// <param name="pathList">Path list.</param>
        public static List<Point2> GetStarStateToList(List<HAStarState> pathList)
        {
            List<Point2> result = new List<Point2>();
            pathList.ForEach((state) =>
            {
                // Coordinates are truncated to ints.
                result.Add(new Point2() { x = (int)state.vector2.x, y = (int)state.vector2.y });
            });
            return result;
        }

        static HBattleMapInfo mapInfo
        {
            get
            {
                return PureSingleton<HBattleDataMgr>.instance.mapInfo;
            }
        }

        public static HBattleActorInfo curActorInfo
        {
            get
            {
                return PureSingleton<HBattleDataMgr>.instance.curActorInfo;
            }
        }
    }
}
