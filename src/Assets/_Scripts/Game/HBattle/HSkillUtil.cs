/*
 * Static helpers that turn a skill's configured offsets into board cells and pass them to the quad
 * manager and the message center for display. GetSkillRangeList gives the cells reachable around a
 * center. GetExplodeRange gives the blast cells, oriented by where the target lies relative to the
 * caster. GetExplodeRangeActor reads whatever explode range the quad manager currently holds
 * rather than computing one, so ShowExplodeRange has to run for the right target first. Map data
 * is fetched from the battle data manager on every access.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能范围辅助方法
    /// </summary>
    public class HSkillUtil
    {
        public static bool Empty(HSkillInfo skillInfo)
        {
            return skillInfo == null || skillInfo.IsNull;
        }

        /// <summary>
        /// 释放者所在位置能打到的格子
        /// </summary>
        public static List<Vector2> GetSkillRangeList(HBattleActorInfo actorInfo, HSkillInfo skillInfo)
        {
            return GetSkillRangeList(actorInfo.altitude, skillInfo, actorInfo.vector2);
        }

        /// <summary>
        /// 以center为中心的攻击范围，与中心高度差超出技能跳跃的格子除外
        /// </summary>
        public static List<Vector2> GetSkillRangeList(float altitude, HSkillInfo skillInfo, Vector2 center)
        {
            List<Vector2> result = new List<Vector2>();
            // A null or IsNull skill yields an empty list instead of throwing.
            if (Empty(skillInfo)) return result;
            skillInfo.cfgSkill.attackRangeList.ForEach(offset =>
            {
                Vector2 pos = center + offset;
                // A cell is kept only when it is on the map, not already added, and within
                // skilljump of the given altitude; e.g. altitude 1 and cell altitude 3 passes with
                // skilljump 2 but is dropped with skilljump 1.
                if (mapInfo.IsValidCoord(VectorUtil.Ix(pos), VectorUtil.Iy(pos)) && !result.Contains(pos)
                    && Mathf.Abs(PureSingleton<HBattleNodeUtil>.instance.GetNodeState(pos).altitude - altitude) <= skillInfo.cfgSkill.skilljump)
                    result.Add(pos);
            });
            return result;
        }

        /// <summary>
        /// 以目标点为起点、朝释放方向的爆炸范围
        /// </summary>
        public static List<Vector2> GetExplodeRange(HBattleActorInfo actorInfo, HSkillInfo skillInfo, Vector2 targetPos)
        {
            // The blast shape depends on the side the target lies on, so the same target cell
            // gives a different range from another caster position.
            EDirection direction = HBattleAttackTargetUtil.GetDirection(actorInfo.vector2, targetPos);
            return skillInfo.cfgSkill.GetDirectionByExplodeRangeList(direction).Select(offset => targetPos + offset)
                .Where(pos => mapInfo.IsValidCoord(VectorUtil.Ix(pos), VectorUtil.Iy(pos))).Distinct().ToList();
        }

        /// <summary>
        /// 当前爆炸范围内的目标
        /// </summary>
        public static List<HBattleActor> GetExplodeRangeActor(HSkillInfo skillInfo)
        {
            // Targets come from the quad manager's stored explode range, filtered by the skill's
            // targetType, with duplicate actors removed.
            return HBattleAttackTargetUtil.GetAttackTarget(PureSingleton<HBattleQuadMgr>.instance.explodeRangeList, skillInfo.cfgSkill.targetType)
                .Distinct().ToList();
        }

        /// <summary>
        /// 随机一个场上单位的位置
        /// </summary>
        public static Vector2 GetRandomTarget()
        {
            List<HBattleActor> actors = new List<HBattleActor>(PureSingleton<HBattleActorMgr>.instance.roleList);
            actors.AddRange(PureSingleton<HBattleActorMgr>.instance.enemyList);
            // With no units on the board the result is Vector2.zero; the int overload of
            // Random.Range excludes its upper bound, so the index stays within 0 to Count-1.
            return actors.Count == 0 ? Vector2.zero : actors[Random.Range(0, actors.Count)].actorInfo.vector2;
        }

        public static void ShowAttackRange(HBattleActorInfo actorInfo, HSkillInfo skillInfo)
        {
            PureSingleton<HBattleQuadMgr>.instance.ShowAttackRangeQuad(GetSkillRangeList(actorInfo, skillInfo), actorInfo.isEnemy);
            // The message carries the manager's attackRangeList as it stands after
            // ShowAttackRangeQuad has run.
            MessageCenter.PostMessage(EMessage.Battle_ShowAttackFlag_Vector2, PureSingleton<HBattleQuadMgr>.instance.attackRangeList, skillInfo.cfgSkill);
        }

        public static void ShowMergeSkillAttackRange(HBattleActorInfo actorInfo)
        {
            // Uses the same display path as a normal skill, fed with the actor's mergeSkill.
            ShowAttackRange(actorInfo, actorInfo.mergeSkill);
        }

        public static void ShowExplodeRange(HBattleActorInfo actorInfo, HSkillInfo skillInfo, Vector2 targetPos)
        {
            PureSingleton<HBattleQuadMgr>.instance.ShowExplodeRangeQuad(targetPos, GetExplodeRange(actorInfo, skillInfo, targetPos));
            MessageCenter.PostMessage(EMessage.Battle_ShowExplodeFlag_Vector2, PureSingleton<HBattleQuadMgr>.instance.explodeRangeList, skillInfo.cfgSkill);
        }

        public static Transform PlayFx(string fxName, Vector2 pos)
        {
            return PureSingleton<HSkillFxMgr>.instance.PlayFx(fxName, pos);
        }

        private static HBattleMapInfo mapInfo
        {
            // Looked up on each access, so a map replaced in the data manager is used without any
            // reset here.
            get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
        }
    }
}
