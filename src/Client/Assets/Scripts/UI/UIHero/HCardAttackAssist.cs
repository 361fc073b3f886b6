/*
 * Works out which battle actors a skill affects and returns their info objects. The skill config
 * is checked in a fixed order: a single chosen target, then a grid area, then the Self, OurAll and
 * EnemyAll target types. Any exception is logged, and the list built so far is returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using battle;

public class HCardAttackAssist : PureSingleton<HCardAttackAssist> {
	public HCardAttackAssist()
	{
	}

    public List<HBattleActorInfo> GetAttackTargetList(HBattleActorInfo attackInfo, Vector2 targetPos, HSkillInfo skillInfo)
    {
        List<HBattleActorInfo> list = new List<HBattleActorInfo>();
        try
        {
            if (skillInfo.cfgSkill.isNeedSelectTarget)
            {
                // The float position is cast to int, which truncates, so (2.7, 1.2) looks up cell
                // (2, 1); an empty cell leaves the list empty.
                HBattleActor target = HBattleActorMgr.instance.GetPositionTarget((int)targetPos.x, (int)targetPos.y);
                if (target != null)
                {
                    list.Add(target.actorInfo);
                }
            }
            else if (skillInfo.cfgSkill.isNeedSelectGrid)
            {
                List<Vector2> explodeRange = HSkillUtil.GetExplodeRange(attackInfo, skillInfo, targetPos);
                // Actors in the explosion cells are filtered by the skill's target type.
                List<HBattleActor> attackTarget = HBattleAttackTargetUtil.GetAttackTarget(explodeRange, skillInfo.cfgSkill.targetType);
                list = attackTarget.ConvertAll<HBattleActorInfo>(tempActor => tempActor.actorInfo);
            }
            else if (skillInfo.cfgSkill.targetType == ETargetType.Self)
            {
                list.Add(attackInfo);
            }
            else if (skillInfo.cfgSkill.targetType == ETargetType.OurAll)
            {
                list = HBattleActorMgr.instance.roleList.ConvertAll<HBattleActorInfo>(tempActor => tempActor.actorInfo);
            }
            else if (skillInfo.cfgSkill.targetType == ETargetType.EnemyAll)
            {
                list = HBattleActorMgr.instance.enemyList.ConvertAll<HBattleActorInfo>(tempActor => tempActor.actorInfo);
            }
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
        // The list is empty when no branch matches.
        return list;
    }


}
