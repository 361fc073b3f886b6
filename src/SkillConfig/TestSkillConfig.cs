/*
 * Inspector-editable skill effect settings for a test actor, keyed by a skill effect config ID.
 * SetCfg looks that ID up in the skill effect config table and copies the animations, effects,
 * flight, timing, sound and weapon fields onto this component, overwriting whatever the inspector
 * held. An ID that matches no config leaves every field untouched. The hit value is never read
 * from the table and keeps its inspector value.
 */
namespace battle
{
    public class TestSkillConfig : TestSkillConfigBase
    {
        /// <summary>
        /// SetCfg reads this key, and the fields below that it copies come from the config it
        /// names.
        /// </summary>
        public string 技能效果配置ID;

        public string 起手自身动作;
        public string 起手自身特效;
        public string 起手目标动作;
        public string 起手目标特效;

        public int 是否飞行;
        public string 飞行特效;
        public double 飞行特效触发时间;
        public double 飞行速度;
        public string 爆炸特效;

        public double 伤害触发时间;
        public double 闪避触发时间;
        public double 闪避持续时间;
        public double 受击触发时间;
        public double 受击持续时间;
        public string 受击特效;
        public string 起手音效;
        public int 命中受击动作;//0-无,1-普通受击,2-浮空,3-击倒
        public string 受击音效;

        public double 前置技能时间间隔;
        public double 后置技能时间间隔;

        public string 武器1;
        public string 绑定骨骼1;
        public string 武器2;
        public string 绑定骨骼2;

        /// <summary>
        /// The effect test marks the defender as evading when a random int in [0, 10000) is greater
        /// than this value. The default of 10000 therefore never evades, and 5000 evades on draws
        /// from 5001 to 9999, roughly half the time.
        /// </summary>
        public int 命中值 = 10000;

        public void SetCfg()
        {
            SkillEffectCfg skillEffectCfg = BaseCfgHelper<SkillEffectCfgHelper, SkillEffectCfg>.instance.GetCfg(技能效果配置ID);
            // With no matching config the method returns and copies nothing.
            if (skillEffectCfg == null)
            {
                return;
            }
            this.起手自身动作 = skillEffectCfg.startSelfAnim;
            this.起手自身特效 = skillEffectCfg.startSelfFx;
            this.起手目标动作 = skillEffectCfg.startTargetAnim;
            this.起手目标特效 = skillEffectCfg.startTargetFx;

            // The fly flag is an int copied as is from the config.
            this.是否飞行 = skillEffectCfg.fly;
            this.飞行特效 = skillEffectCfg.flyFx;
            this.飞行特效触发时间 = skillEffectCfg.flyTriggerTime;
            this.飞行速度 = skillEffectCfg.flySpeed;
            this.爆炸特效 = skillEffectCfg.flyExplosionFx;

            this.命中受击动作 = skillEffectCfg.hitAnim;
            this.受击特效 = skillEffectCfg.hitFx;
            this.伤害触发时间 = skillEffectCfg.damageTriggerTime;
            this.闪避触发时间 = skillEffectCfg.evaTriggerTime;
            this.闪避持续时间 = skillEffectCfg.evaInterval;
            this.受击触发时间 = skillEffectCfg.hitTriggerTime;
            this.起手音效 = skillEffectCfg.startSound;
            this.受击音效 = skillEffectCfg.hitSound;
            this.受击持续时间 = skillEffectCfg.hitInterval;
            this.前置技能时间间隔 = skillEffectCfg.preSkillInterval;
            this.后置技能时间间隔 = skillEffectCfg.postSkillInterval;

            this.武器1 = skillEffectCfg.weapon1;
            this.绑定骨骼1 = skillEffectCfg.skeleton1;
            this.武器2 = skillEffectCfg.weapon2;
            this.绑定骨骼2 = skillEffectCfg.skeleton2;
        }
    }
}
