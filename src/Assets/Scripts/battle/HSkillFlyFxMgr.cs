/*
 * Moves one projectile effect in a straight line across the battle map at constant speed, stepped
 * by a frame loop on TimerScaleManager. The callback fires once when elapsed time reaches the
 * trigger fraction of the flight; at the end the loop is removed and the effect destroyed.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 飞行特效：从释放者飞向目标格子，飞过flyTriggerTime比例的路程时回调
    /// </summary>
    public class HSkillFlyFxMgr
    {
        private readonly Transform fx;
        private readonly Vector3 startPos;
        private readonly Vector3 endPos;
        private readonly float duration;
        private readonly float triggerTime;
        private float time;
        private Handler callback;

        public HSkillFlyFxMgr(Transform attackTf, string flyFx, double flyTriggerTime, double flySpeed, Vector2 targetPos, Handler mCallback)
        {
            callback = mCallback;
            startPos = attackTf.localPosition;
            endPos = HBattleMapPositionUtil.GetPosition(targetPos);
            // E.g. distance 6 at speed 3 lasts 2 s, and a trigger fraction of 0.5 fires at 1 s;
            // speed 0 or less gives 0 s, so the first Fly call finishes at once.
            duration = flySpeed > 0 ? Vector3.Distance(startPos, endPos) / (float)flySpeed : 0f;
            triggerTime = duration * (float)flyTriggerTime;
            fx = HSkillFxMgr.instance.PlayFx(flyFx, HBattleMapUtil.GetBattleMapTf);
            if (fx)
            {
                fx.localPosition = startPos;
                if (endPos != startPos)
                    fx.localRotation = Quaternion.LookRotation(endPos - startPos);
            }
            TimerBaseManager<TimerScaleManager>.instance.DoFrameLoop(1, Fly, false);
        }

        private void Fly()
        {
            time += Time.deltaTime;
            if (fx)
                fx.localPosition = Vector3.Lerp(startPos, endPos, duration > 0 ? time / duration : 1f);
            if (time >= triggerTime && callback != null)
            {
                // Cleared before the call so later frames never fire it again.
                Handler handler = callback;
                callback = null;
                handler();
            }
            if (time >= duration)
            {
                TimerBaseManager<TimerScaleManager>.instance.RemoveHandler(Fly);
                GameObjectUtil.Destroy(fx);
            }
        }
    }
}
