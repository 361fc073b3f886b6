/*
 * Wraps an Animator so battle code can play states and set the "speed", "HP", "eva" and "hit"
 * parameters, logging an error instead of throwing when a call fails. Dodge and hit are timed
 * flags: EvaState and HitState switch a bool on and store a countdown, and Update lowers each
 * countdown by frame time and clears its bool when the countdown reaches zero. Init must be given
 * the Animator before any other member is used, because every call goes through that field.
 */
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗角色动画控制器
    /// </summary>
    public class HActorAnimator : MonoBehaviour
    {
        private Animator animator;
        /// <summary>
        /// Seconds left before "eva" is reset; zero or less means no reset is pending.
        /// </summary>
        private float evaDelayTime = 0;//闪避逗留时间
        /// <summary>
        /// Seconds left before "hit" is reset; zero or less means no reset is pending.
        /// </summary>
        private float hitDelayTime = 0;//命中逗留时间

        public HActorAnimator Init(Animator mAnimator)
        {
            animator = mAnimator;
            return this;
        }

        void Update()
        {
            // Counting only while the value is positive makes the finish fire once. For example,
            // 0.5 with 0.3 s frames becomes 0.2 and then -0.1, which calls EvaFinish, and later
            // frames skip the block.
            if (evaDelayTime > 0)
            {
                evaDelayTime -= Time.deltaTime;
                if (evaDelayTime <= 0)
                    EvaFinish();
            }
            if (hitDelayTime > 0)
            {
                hitDelayTime -= Time.deltaTime;
                if (hitDelayTime <= 0)
                    HitFinish();
            }
        }

        #region 公共调用
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="animName">动作名称</param>
        public void PlayAnimation(string animName)
        {
            // A null or empty name returns without touching the Animator.
            if (string.IsNullOrEmpty(animName)) return;
            try
            {
                animator.Play(animName);
            }
            catch
            {
                OutLog.LogError("播放动作错误，角色动画控制器中不含这个动作", animName);
            }
        }
        /// <summary>
        /// 移动设置 
        /// </summary>
        /// <param name="state"></param>
        public void MoveState(bool state)
        {
            try
            {
                // The float is 1 while moving and 0 when stopped.
                animator.SetFloat("speed", state ? 1 : 0);
            }
            catch
            {
                OutLog.LogError("设置动画属性报错，未找到相关属性：", "speed");
            }
        }
        /// <summary>
        /// 生命值设置 
        /// </summary>
        /// <param name="rate"></param>
        public void HpState(float rate)
        {
            try
            {
                // The bool is true only below 30 percent: a rate of 0.25 sets true, and 0.3 sets
                // false.
                animator.SetBool("HP", rate < 0.3f);
            }
            catch
            {
                OutLog.LogError("设置动画属性报错，未找到相关属性：", "HP");
            }
        }
        /// <summary>
        /// 闪避
        /// </summary>
        /// <param name="evaTime">逗留时间</param>
        public void EvaState(double evaTime)
        {
            // Mathf.Max keeps the longer remaining time. A call with 0.2 while 0.5 remains keeps
            // 0.5, and a call with 1.0 extends it to 1.0.
            evaDelayTime = Mathf.Max(evaDelayTime, (float)evaTime);
            try
            {
                animator.SetBool("eva", true);
            }
            catch
            {
                OutLog.LogError("设置动画属性报错，未找到相关属性：", "eva");
            }
        }
        private void EvaFinish()
        {
            // The reset is skipped when GameObjectUtil.IsNullOrEmpty reports the animator as
            // missing.
            if (!GameObjectUtil.IsNullOrEmpty(animator))
            {
                try
                {
                    animator.SetBool("eva", false);
                }
                catch
                {
                    OutLog.LogError("闪避播放完成报错，未找到相关属性：", "eva");
                }
            }
        }
        /// <summary>
        /// 命中
        /// </summary>
        /// <param name="hitTime"></param>
        public void HitState(double hitTime)
        {
            // The same rule as EvaState applies: a shorter new time never cuts an ongoing hit
            // short.
            hitDelayTime = Mathf.Max(hitDelayTime, (float)hitTime);//重置命中时间为更长的
            try
            {
                animator.SetBool("hit", true);
            }
            catch
            {
                OutLog.LogError("设置动画属性报错，未找到相关属性：", "hit");
            }
        }
        private void HitFinish()
        {
            // The reset is skipped when GameObjectUtil.IsNullOrEmpty reports the animator as
            // missing.
            if (!GameObjectUtil.IsNullOrEmpty(animator))
            {
                try
                {
                    animator.SetBool("hit", false);
                }
                catch
                {
                    OutLog.LogError("命中播放完成报错，未找到相关属性：", "eva");
                }
            }
        }
        #endregion
    }
}
