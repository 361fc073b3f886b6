/*
 * Walks a battle actor along a grid path one cell at a time, turning each grid point into a world
 * position through HBattleMapPositionUtil. MoveAction stores the path and a completion handler,
 * turns on the move animation, clears the move quads and calls SetNextPos. SetNextPos takes the
 * next point, faces it, and writes the actor's x, y and direction at once. Update moves forward
 * each frame and posts the position for the camera until the actor is close enough, then asks for
 * the next point. When the path runs out, the actor snaps to the last target, stops animating, and
 * MoveFinish runs the handler once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗角色移动控制器
    /// </summary>
    public class HActorMove : MonoBehaviour
    {
        private HBattleActor actor;

        private Handler finishDelegate;//完成回调

        /// <summary>
        /// Consumed from the front by SetNextPos. It holds the caller's list itself, so that list
        /// is emptied as the actor walks.
        /// </summary>
        private List<Point2> pathList = new List<Point2>();
        /// <summary>
        /// A reversed copy of the whole path, taken at the start; it is not consumed during the
        /// walk.
        /// </summary>
        public List<Point2> clonePathList = new List<Point2>();
        private bool moveing = false;
        private Vector3 nextPos = Vector3.zero;

        public HActorMove Init(HBattleActor mActor)
        {
            actor = mActor;
            return this;
        }
        /// <summary>
        /// 移动至目标点
        /// </summary>
        /// <param name="mTargetPos"></param>
        /// <param name="mFinishDelegate"></param>
        /// <param name="isMovement"></param>
        public void MoveAction(Vector2 mTargetPos, Handler mFinishDelegate, bool isMovement = true)
        {
            // Converts a target cell into a path with HBattleMoveUtil.GetStarStateToList and hands
            // it to the list overload.
            MoveAction(HBattleMoveUtil.GetStarStateToList(mTargetPos, isMovement), mFinishDelegate);
        }

        /// <summary>
        /// 按照路径列表移动
        /// </summary>
        /// <param name="mPathList"></param>
        /// <param name="mFinishDelegate"></param>
        public void MoveAction(List<Point2> mPathList, Handler mFinishDelegate)
        {
            finishDelegate = mFinishDelegate;
            // An empty path finishes at once without starting the move animation, so the handler
            // still runs.
            if (mPathList.Count == 0)
            {
                MoveFinish();
                return;
            }
            actor.actorAnimator.MoveState(true);
            pathList = mPathList;
            clonePathList = new List<Point2>(pathList);
            clonePathList.Reverse();
            HBattleQuadMgr.instance.ClearMoveQuad();
            moveing = true;
            SetNextPos();
        }

        //每帧执行
        void Update()
        {
            if (!moveing) return;
            try
            {
                // The arrival threshold scales with frame time: at 0.02 s a point counts as
                // reached within 0.2 units. Translate moves along the local forward axis, so it
                // relies on the LookAt in SetNextPos to aim.
                if (Mathf.Abs(Vector3.Distance(nextPos, transform.position)) >= Time.deltaTime * 10)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * (float)WorldRule.battle_move_speed);
                    MessageCenter.PostMessage(EMessage.Battle_Camera_Focus_Vector3, transform.localPosition);
                }
                else
                    SetNextPos();
            }
            catch (Exception ex)
            {
                // After any exception the actor skips to the next point, so the walk still reaches
                // its end and runs the handler.
                OutLog.LogError(ex.Message, ex.StackTrace);
                SetNextPos();
            }
        }

        //设置下一个坐标
        private void SetNextPos()
        {
            if (pathList.Count == 0)
            {
                // Vector3.zero is treated as "no target set", so the final snap is skipped in that
                // case.
                if (nextPos != Vector3.zero)
                {
                    transform.localPosition = nextPos;
                    // Yaw is rounded to a whole degree.
                    transform.eulerAngles = Vector3.up * Mathf.RoundToInt(transform.eulerAngles.y);
                }
                moveing = false;
                actor.actorAnimator.MoveState(false);
                MoveFinish();
            }
            else
            {
                Point2 mapPoint2 = pathList[0];
                pathList.RemoveAt(0);//轨迹步进
                nextPos = HBattleMapPositionUtil.GetPosition(mapPoint2.x, mapPoint2.y);
                transform.LookAt(nextPos);
                // The grid position is written when a step begins, not when the actor arrives at
                // the cell.
                actor.actorInfo.x = mapPoint2.x;
                actor.actorInfo.y = mapPoint2.y;
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.RoundToInt(transform.eulerAngles.y), transform.eulerAngles.z);
                // Direction is yaw divided by 90: a yaw of 90 gives 1, and 180 gives 2.
                actor.actorInfo.d = (EDirection)Mathf.RoundToInt(transform.eulerAngles.y / 90);
            }
        }

        private void MoveFinish()
        {
            // The handler is cleared before it is called, so a second MoveFinish does nothing. A
            // handler that starts a new move can also store its own handler without it being
            // wiped. Battle_Move_Finish is posted before the handler runs.
            if (finishDelegate != null)
            {
                Handler temp = finishDelegate;
                finishDelegate = null;
                MessageCenter.PostMessage(EMessage.Battle_Move_Finish);
                temp();
            }
        }
    }
}
