/*
 * Instantiates skill effect prefabs from HBattleResCache under a parent, with overloads that
 * attach to a named bone, face from attacker to target cell, or sit on a map cell. Bone-attached
 * weapon effects are queued per effect name plus bone name so DestroyFx can remove the earliest
 * one; other effects are not tracked here.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能特效播放；特效自身负责销毁，绑在骨骼上的武器由DestroyFx移除
    /// </summary>
    public class HSkillFxMgr : PureSingleton<HSkillFxMgr>
    {
        private readonly Dictionary<string, Queue<Transform>> weaponDic = new Dictionary<string, Queue<Transform>>();

        /// <summary>
        /// 武器特效绑定到骨骼
        /// </summary>
        public Transform PlayFx(string fxName, string skeleton, Transform actorTf)
        {
            // A missing or unnamed bone falls back to the actor's own transform, yet the effect is
            // still queued under the given skeleton name.
            Transform bone = string.IsNullOrEmpty(skeleton) ? null : Util.FindSkeletonInChildren(actorTf, skeleton);
            Transform fx = PlayFx(fxName, bone ?? actorTf);
            if (fx)
            {
                string key = fxName + skeleton;
                if (!weaponDic.ContainsKey(key))
                    weaponDic[key] = new Queue<Transform>();
                weaponDic[key].Enqueue(fx);
            }
            return fx;
        }

        /// <summary>
        /// 释放方特效，朝向目标
        /// </summary>
        public Transform PlayFx(string fxName, Transform actorTf, Vector2 attackPos, Vector2 targetPos)
        {
            Transform fx = PlayFx(fxName, actorTf);
            if (fx && attackPos != targetPos)
                fx.rotation = Quaternion.Euler(0f, (int)HBattleAttackTargetUtil.GetDirection(attackPos, targetPos) * 90, 0f);
            return fx;
        }

        public Transform PlayFx(string fxName, Transform parent)
        {
            // Null comes back for an empty name or a prefab that fails to load, so callers check
            // the Transform before use.
            if (string.IsNullOrEmpty(fxName)) return null;
            GameObject prefab = HBattleResCache.LoadFx(fxName);
            return prefab == null ? null : GameObjectUtil.AddChild(parent.gameObject, prefab).transform;
        }

        /// <summary>
        /// 在地图格子上播放
        /// </summary>
        public Transform PlayFx(string fxName, Vector2 pos)
        {
            Transform fx = PlayFx(fxName, HBattleMapUtil.GetBattleMapTf);
            if (fx)
                fx.localPosition = HBattleMapPositionUtil.GetPosition(pos);
            return fx;
        }

        public void DestroyFx(string fxName, string skeleton)
        {
            Queue<Transform> queue;
            if (weaponDic.TryGetValue(fxName + skeleton, out queue) && queue.Count > 0)
                GameObjectUtil.Destroy(queue.Dequeue());
        }
    }
}
