/*
 * Draws colored grid squares on the battle map for move targets, attack range and explosion range,
 * drawing them from a pooled set of quad objects. Each Show method first returns the relevant
 * squares to the pool, records the coordinate list, and skips drawing when auto AI is on. Move
 * squares arrive over several frames from HBattleMoveUtil through a per-frame loop. DrawQuad
 * lazily loads the prefab and parent, then positions, colors and activates one pooled quad per
 * cell; the Clear methods deactivate quads back into the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace battle
{
    public class HBattleQuadMgr : PureSingleton<HBattleQuadMgr>, IDispose
    {
        /// <summary>
        /// quadPath路径预设，在UI Resource里
        /// </summary>
        GameObject quadPrefab;
        /// <summary>
        /// Root GameObject for every instantiated quad, created once under the battle map
        /// transform.
        /// </summary>
        GameObject parent;
        //可移动方框
        List<GameObject> moveQuadList = new List<GameObject>();
        //攻击范围方框
        List<GameObject> attackQuadList = new List<GameObject>();
        //爆炸范围方框
        List<GameObject> explodeQuadList = new List<GameObject>();
        //方框对象池
        Queue<GameObject> quadGoList = new Queue<GameObject>();


        /// <summary>
        /// 可移动坐标点
        /// </summary>
        public List<Vector2> moveList = new List<Vector2>();
        /// <summary>
        /// 攻击范围坐标点
        /// </summary>
        public List<Vector2> attackRangeList = new List<Vector2>();
        /// <summary>
        /// 爆炸范围坐标点
        /// </summary>
        public List<Vector2> explodeRangeList = new List<Vector2>();
        /// <summary>
        /// 爆炸范围算法起点
        /// </summary>
        public Vector2 explodeStartVector2 = Vector2.zero;

        public HBattleQuadMgr()
        {
            // Registers the instance in the data manager's mgrList on construction.
            PureSingleton<HBattleDataMgr>.instance.mgrList.Add(this);
        }

        private void Init()
        {
            // Both loads are lazy and run at most once until Dispose nulls the prefab, which makes
            // the next Init load it again.
            if (quadPrefab == null)
                quadPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/Quad");

            if (parent == null)
            {
                parent = new GameObject("PathRoot");
                parent.gameObject.AddComponent<StaticBatchingGo>();
                parent.transform.parent = HBattleMapUtil.GetBattleMapTf;
            }
        }

        /// <summary>
        /// 展示可移动方框
        /// </summary>
        public void ShowMoveQuad()
        {
            ClearMoveQuad();
            ClearAttackQuad();
            ClearExplodeQuad();

            // In auto AI mode no move nodes are requested and no squares are drawn.
            if (PureSingleton<HBattleDataMgr>.instance.autoAI)
                return;

            HBattleMoveUtil.GetMoveNode(curActorInfo, true);
            // Starts a per-frame loop; DelayDrawMoveQuad removes it itself once HBattleMoveUtil
            // reports the search finished.
            TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, DelayDrawMoveQuad);
        }

        private void DelayDrawMoveQuad()
        {
            // For each known move point, the first equal entry is dropped from the new batch.
            // Example: moveList holds (1,1) and (1,2) and the batch is (1,2) and (2,2); only (2,2)
            // is drawn and added, leaving three points.
            moveList.ForEach(v =>
            {
                int index = HBattleMoveUtil.result.FindIndex(rv => rv == v);
                if (index != -1)
                    HBattleMoveUtil.result.RemoveAt(index);
            });
            //去除重复移动点
            moveList.AddRange(HBattleMoveUtil.result);

            //绘制
            DrawQuad(moveQuadList, HBattleMoveUtil.result, .02f, EQuadType.Blue);
            // Emptied after drawing so the next frame's batch holds only newly found points.
            HBattleMoveUtil.result.Clear();

            if (!HBattleMoveUtil.isGetMove)
                TimerBaseManager<TimerManager>.instance.RemoveHandler(DelayDrawMoveQuad);
        }

        /// <summary>
        /// 展示攻击范围方框
        /// </summary>
        /// <param name="nodeList">坐标点集合</param>
        public void ShowAttackRangeQuad(List<Vector2> nodeList, bool isEnemy)
        {
            ClearMoveQuad();
            ClearAttackQuad();
            // The list is kept by reference, so a later ClearAttackQuad also empties the caller's
            // list.
            attackRangeList = nodeList;
            // The range is still recorded in auto AI mode; only the drawing is skipped.
            if (PureSingleton<HBattleDataMgr>.instance.autoAI)
                return;

            // Enemy ranges are drawn red, own ranges purple.
            DrawQuad(attackQuadList, nodeList, .02f, isEnemy ? EQuadType.Red : EQuadType.Purple);
        }

        /// <summary>
        /// 展示爆炸方框
        /// </summary>
        /// <param name="nodeList">坐标点集合</param>
        public void ShowExplodeRangeQuad(Vector2 startVector2, List<Vector2> nodeList)
        {
            ClearMoveQuad();
            ClearExplodeQuad();
            explodeRangeList = nodeList;
            // Start point and cells are recorded even in auto AI mode; only the drawing is
            // skipped.
            explodeStartVector2 = startVector2;

            if (PureSingleton<HBattleDataMgr>.instance.autoAI)
                return;

            // Lifted 0.03 instead of 0.02 so explosion squares sit above move and attack squares.
            DrawQuad(explodeQuadList, nodeList, .03f, EQuadType.Yellow);
        }

        /// <summary>
        /// 根据指定坐标集合画相应颜色方格
        /// </summary>
        /// <param name="quadList">存放画出来的方格的集合,清除方格的时候不需要筛选是哪种类型的</param>
        /// <param name="nodeList">指定坐标点集合</param>
        /// <param name="quadType">方格颜色</param>
        private void DrawQuad(List<GameObject> quadList, List<Vector2> nodeList, float posY, EQuadType quadType)
        {
            Init();
            try
            {
                // An exception stops the remaining nodes; quads already taken stay in quadList and
                // are returned on the next clear.
                for (int i = 0; i < nodeList.Count; i++)
                {
                    GameObject moveQuad = GetOneQuad();
                    quadList.Add(moveQuad);
                    Vector3 vec = HBattleMapPositionUtil.GetPosition((int)nodeList[i].x, (int)nodeList[i].y);
                    vec.y += posY;
                    moveQuad.transform.localPosition = vec;
                    //方框显示哪种颜色由UI的Quad预设下Child的Active控制
                    NGUITools.SetActiveChildren(moveQuad, false);
                    // The child is found by name from the enum value, so EQuadType.Blue activates
                    // "Quad_Blue".
                    moveQuad.transform.Find("Quad_" + quadType).gameObject.SetActive(true);
                    moveQuad.SetActive(true);
                }
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message,e.StackTrace);
            }
        }

        public HBattleActorInfo curActorInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }

        #region 清除所有方块

        public void ClearMoveQuad()
        {
            SetQuad(moveQuadList);
            moveList.Clear();
        }

        public void ClearAttackQuad()
        {
            SetQuad(attackQuadList);
            attackRangeList.Clear();
        }

        public void ClearExplodeQuad()
        {
            SetQuad(explodeQuadList);
            explodeRangeList.Clear();
            // Resets the start point to zero along with the range.
            explodeStartVector2 = Vector2.zero;
        }

        public void ClearAll()
        {
            ClearExplodeQuad();
            ClearAttackQuad();
            ClearMoveQuad();
        }

        public void Dispose()
        {
            // Destroys only the quads waiting in the pool and drops the prefab; the parent object
            // is kept.
            quadGoList.ForEach(UnityEngine.Object.Destroy);
            quadGoList.Clear();
            explodeRangeList.Clear();
            moveList.Clear();
            attackRangeList.Clear();

            quadPrefab = null;
        }
        #endregion

        #region 对象池控制
        public GameObject GetOneQuad()
        {
            // An empty pool creates a new instance under parent, so Init must have run first.
            if (quadGoList.Count == 0)
            {
                GameObject go = UnityEngine.Object.Instantiate(quadPrefab) as GameObject;
                go.transform.parent = parent.transform;
                return go;
            }
            return quadGoList.Dequeue();
        }

        public void SetOneQuad(GameObject go)
        {
            // The Unity truth test skips null or destroyed quads, so they never re-enter the pool.
            if (go)
            {
                go.SetActive(false);
                quadGoList.Enqueue(go);
            }
        }

        public void SetQuad(List<GameObject> value)
        {
            // Returns every quad in the list to the pool, then empties the list.
            value.ForEach(SetOneQuad);
            value.Clear();
        }
        #endregion

    }

}
