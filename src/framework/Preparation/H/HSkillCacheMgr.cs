/*
 * Before a battle, goes through every ESkillType. For each skill the actor has, it has
 * HBattleResCache load each non-empty effect name and sound name in the skill's effect config.
 */
using System;

namespace battle
{
    /// <summary>
    /// 进入战斗前缓存卡牌全部技能的特效和音效
    /// </summary>
    public class HSkillCacheMgr : PureSingleton<HSkillCacheMgr>
    {
        public void CacheAllSkillResource(HBattleActorInfo actorInfo)
        {
            foreach (ESkillType type in Enum.GetValues(typeof(ESkillType)))
            {
                HSkillInfo skillInfo = actorInfo.GetSkill(type);
                if (HSkillUtil.Empty(skillInfo)) continue;
                SkillEffectCfg cfg = skillInfo.cfgEffect;
                // Blank or null names are skipped, so unset config fields load nothing.
                new[] { cfg.weapon1, cfg.weapon2, cfg.startSelfFx, cfg.startTargetFx, cfg.flyFx, cfg.flyExplosionFx, cfg.hitFx }
                    .ForEach(fx => { if (!string.IsNullOrEmpty(fx)) HBattleResCache.LoadFx(fx); });
                new[] { cfg.startSound, cfg.hitSound }
                    .ForEach(sound => { if (!string.IsNullOrEmpty(sound)) HBattleResCache.LoadSound(sound); });
            }
        }
    }
}
