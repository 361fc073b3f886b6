/*
 * Plays an attack pushed in a CardAttackPushSVo and, when playback ends, reports completion to the
 * action manager using the attack's skill type as the action.
 */
using battle;

//攻击推送
public class HBattleAttackPushMgr
{
    private CardAttackPushSVo attackVo;

    public void AttackPush(CardAttackPushSVo mAttackVo)
    {
        // Stored so the finish callback can read it; a later push overwrites it before an earlier
        // playback finishes.
        attackVo = mAttackVo;
        new HSkillPlay().StartPlaySkill(attackVo, PlayFinish);
    }

    private void PlayFinish()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---技能播放完成");
        PureSingleton<HActorActionMgr>.instance.SkillPlayFinish((EActorAction)attackVo.attackSkillType);
    }
}
