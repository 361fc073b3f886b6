/*
 * Keeps the grid node table used for path finding. The table is a two-level dictionary indexed
 * [x][y] over cells 1..width by 1..height. It is built once from the map's grid info and cached in
 * stateDic. GetNodes resets each cell to Barrier or Normal on every call, and GetActorNodes then
 * overwrites the cells under role and enemy actors with side-based types, including the cells
 * around large bosses. The singleton registers itself in HBattleDataMgr's manager list when
 * constructed, so DestroyBattleData's Dispose drops the cache and the next use rebuilds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 节点辅助工具
    /// </summary>
    public class HBattleNodeUtil : PureSingleton<HBattleNodeUtil>, IDispose
    {
        /// <summary>
        /// Cached node table. Its HAStarState objects are reused, so every caller of GetNodes or
        /// GetActorNodes shares and changes the same instances.
        /// </summary>
        Dictionary<int, Dictionary<int, HAStarState>> stateDic;

        public HBattleNodeUtil()
        {
            // Registering in the constructor puts this object in the manager list that
            // HBattleExitUtil.DestroyBattleData disposes.
            PureSingleton<HBattleDataMgr>.instance.mgrList.Add(this);
        }

        /// <summary>
        /// 获取 路点 状态信息
        /// </summary>
        /// <returns>The node state.</returns>
        /// <param name="vector">Vector.</param>
        public HAStarState GetNodeState(Vector2 vector)
        {
            try
            {
                // An out-of-map or missing index is logged and answered with a new default
                // HAStarState, not a table entry, so changes made to it are not kept.
                return GetActorNodes()[(int)vector.x][(int)vector.y];
            }
            catch (Exception)
            {
                OutLog.LogError("获取路点状态错误：" + vector);
                return new HAStarState();
            }
        }

        /// <summary>
        /// 获取 路点 状态信息
        /// </summary>
        /// <returns>The node state.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        public HAStarState GetNodeState(int x, int y)
        {
            try
            {
                return GetActorNodes()[x][y];
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return new HAStarState();
            }
        }

        /// <summary>
        /// 获取 路点 状态信息
        /// </summary>
        /// <returns>The node state.</returns>
        /// <param name="vector">Vector.</param>
        /// <param name="list">List.</param>
        public HAStarState GetNodeState(Vector2 vector, Dictionary<int, Dictionary<int, HAStarState>> list)
        {
            try
            {
                // Reads the table it is given instead of building one, so it skips the refresh
                // work done in GetActorNodes.
                return list[(int)vector.x][(int)vector.y];
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
                return new HAStarState();
            }
        }

        /// <summary>
        /// 获取 支持动态检测 可行点
        /// </summary>
        public Dictionary<int, Dictionary<int, HAStarState>> GetActorNodes()
        {
            HAStarState state;
            // GetNodes resets the static types first, so actor marks from an earlier call do not
            // stay on cells that actors have left.
            Dictionary<int, Dictionary<int, HAStarState>> stateDic = GetNodes();

            List<HBattleActor> actorList = new List<HBattleActor>();
            // Only roles and enemies are marked; a cell held by an actor in neither list keeps its
            // static type.
            actorList.AddRange(PureSingleton<HBattleActorMgr>.instance.roleList);
            actorList.AddRange(PureSingleton<HBattleActorMgr>.instance.enemyList);
            actorList.ForEach((HBattleActor tempActor) =>
                {
                    // An actor position outside the table throws here, and the exception reaches
                    // the caller.
                    state = stateDic[tempActor.actorInfo.x][tempActor.actorInfo.y];
                    state.type = GetNodeType(tempActor.actorInfo, state.type);

                    if (tempActor.actorInfo.isLargeBoss)
                    {
                        // Large bosses also give the same type to every cell from GetGridRound9.
                        // TryGetValue skips y values outside the map, while the x lookup is a
                        // direct index.
                        tempActor.actorInfo.GetGridRound9().ForEach((vector2) =>
                        {
                            HAStarState cell;
                            if (stateDic[VectorUtil.Ix(vector2)].TryGetValue(VectorUtil.Iy(vector2), out cell))
                                cell.type = state.type;
                        });
                    }
                });
            return stateDic;
        }

        /// <summary> 获取不考虑动态可行路点与静态路点之分 </summary>
        public Dictionary<int, Dictionary<int, HAStarState>> GetNodes()
        {
            HGridInfo gridInfo;
            // The table is built only on the first call after construction or Dispose, using the
            // map's width and height at that moment.
            if (stateDic == null)
            {
                stateDic = new Dictionary<int, Dictionary<int, HAStarState>>();
                HAStarState state;
                for (int i = 1; i <= mapInfo.width; i++)
                {
                    stateDic[i] = new Dictionary<int, HAStarState>();
                    for (int j = 1; j <= mapInfo.height; j++)
                    {
                        stateDic[i][j] = new HAStarState();
                        gridInfo = GetNodeType(i, j);
                        state = stateDic[i][j];
                        // Attribute and altitude are read from the grid info once, at build time;
                        // only type is refreshed later.
                        state.attribute = (EMapAttribute)gridInfo.a;
                        state.altitude = (float)gridInfo.h;
                        state.vector2 = new Vector2(i, j);
                    }
                }
            }
            // Every call resets each cell's type from its grid info: a equal to 1 gives Barrier,
            // any other value gives Normal. This clears the actor marks left by GetActorNodes.
            stateDic.ForEach((keyValue) =>
            {
                keyValue.Value.ForEach((keyValue2) =>
                {
                    gridInfo = GetNodeType(keyValue.Key, keyValue2.Key);
                    keyValue2.Value.type = gridInfo.a == 1 ? NodeType.Barrier : NodeType.Normal;
                });
            });

            return stateDic;
        }

        /// <summary>
        /// 获取Node的阵营属性
        /// </summary>
        /// <returns>The node type.</returns>
        /// <param name="actorInfo">Actor info.</param>
        /// <param name="oldType">Old type.</param>
        private NodeType GetNodeType(HBattleActorInfo actorInfo, NodeType oldType)
        {
            if (actorInfo == null)
                return oldType;

            // Our-side Role actors mark Charactor, our-side FriendNpc actors mark Friend and enemy
            // actors mark Enemy. Any other actor, or a null info, leaves the previous type.
            if (actorInfo.isOur && actorInfo.BaseActorType() == EActorType.Role)
            {
                return NodeType.Charactor;
            }
            if (actorInfo.isOur && actorInfo.BaseActorType() == EActorType.FriendNpc)
            {
                return NodeType.Friend;
            }
            if (actorInfo.isEnemy)
            {
                return NodeType.Enemy;
            }
            return oldType;
        }

        /// <summary>
        /// 获取 格子信息
        /// </summary>
        /// <returns>The grid info.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        private HGridInfo GetNodeType(int x, int y)
        {
            return mapInfo.PassNode(x, y);
        }

        /// <summary>
        /// 判断 路点 在 地图（方格）之内
        /// </summary>
        public bool CheckRange(Vector2 vector)
        {
            // Bounds are 1-based and inclusive: on a map 10 wide, x from 1 to 10 is inside, while
            // 0 and 11 are not.
            if (vector.x < 1 || vector.y < 1 || vector.x > mapInfo.width || vector.y > mapInfo.height)
                return false;
            return true;
        }

        HBattleMapInfo mapInfo
        {
            get
            {
                return PureSingleton<HBattleDataMgr>.instance.mapInfo;
            }
        }

        public void Dispose()
        {
            // Only the cache is dropped; the next GetNodes call builds a new table.
            stateDic = null;
        }
    }
}
