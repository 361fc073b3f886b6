/*
 * Pairs a skill id with a level and resolves its skill and effect configs through the helpers on
 * every access; subclasses can override both lookups. The upgrade cost grows linearly with level.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗技能信息
    /// </summary>
    public class HSkillInfo
    {
        public int id;
        public int level;

        /// <summary>
        /// 战斗技能信息
        /// </summary>
        public HSkillInfo()
        {
        }

        /// <summary>
        /// 战斗技能信息
        /// </summary>
        /// <param name="mSkillId">技能编号</param>
        /// <param name="mLevel">技能等级</param>
        public HSkillInfo(int mSkillId, int mLevel = 1)
        {
            id = mSkillId;
            level = mLevel;
        }

        public bool IsNull
        {
            // An id of 0 short-circuits before any lookup. Otherwise, both configs must exist; the
            // effect is found through the skill config's fx.
            get { return id == 0 || cfgSkill == null || cfgEffect == null; }
        }

        public SkillCfg cfgSkill
        {
            get { return CfgSkill(); }
        }

        public SkillEffectCfg cfgEffect
        {
            get { return CfgEffect(); }
        }

        protected virtual SkillCfg CfgSkill()
        {
            return SkillCfgHelper.instance.GetCfg(id);
        }

        protected virtual SkillEffectCfg CfgEffect()
        {
            return SkillEffectCfgHelper.instance.GetCfg(cfgSkill.fx);
        }

        /// <summary>
        /// 获取在当前等级 升级所需金币
        /// </summary>
        /// <returns></returns>
        public int UpSkillNeedMoney()
        {
            SkillUpgradeCfg skillUpgrade = SkillUpgradeCfgHelper.instance.GetCfg(id);
            if (skillUpgrade == null)
            {
                Debug.LogWarning("upgradeCfg is null,when id = " + id);
                return 0;
            }
            // Cost is gold + (level - 1) * goldTalent: with gold 100, goldTalent 20 and level 3,
            // the cost is 140. A missing config returns 0 with a warning.
            return skillUpgrade.gold + (level - 1) * skillUpgrade.goldTalent;
        }
    }
}
