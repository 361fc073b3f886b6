/*
 * Supplies a playable card's stats and skills, choosing between the card's own BattleCardVo data
 * and its CardCfg row. cardVo yields the vo only while the actor is on our side; otherwise speed,
 * movement, jump, fighting and skills fall back to config values and level-1 skills. Attack,
 * defence, critical, evasion, hit and rage limits always come from the config, and skill objects
 * are cached on first request.
 */
using System.Collections.Generic;
using LitJson;

namespace battle
{
    /// <summary>
    /// Actor type is always Card, so the base camp fallback places role actors on our side unless
    /// the map info says otherwise.
    /// </summary>
    public class HBattleRoleInfo : HBattleActorInfo
    {
        /// <summary>
        /// Cached skills; which source built each one depends on the camp at its first request.
        /// </summary>
        private HSkillInfo _attackSkill;
        private HSkillInfo _activeSkill;
        private HSkillInfo _superSkill;
        private HSkillInfo _mergeSkill;
        private HSkillInfo _activeSpiritSkill;
        private HSkillInfo _activeSpiritSkill2;
        private HSkillInfo _passiveSpiritSkill;
        private HSkillInfo _passiveSpiritSkill2;

        public HBattleRoleInfo(BattleCardVo mVo) : base(mVo)
        {
        }

        public override ECareerType Career()
        {
            return this.config.career;
        }

        public override string Model()
        {
            return this.config.model;
        }

        public override string Name()
        {
            return this.config.name;
        }

        public override string BaseName()
        {
            return this.config.baseName;
        }

        public override int Quality()
        {
            return this.config.quality;
        }

        public override int BaseSpeed()
        {
            // Our actors use the vo's speed; others use the config value.
            return cardVo != null ? cardVo.speed : this.config.speed;
        }

        protected override int BaseMovement()
        {
            // Same per-camp choice as speed.
            return cardVo != null ? cardVo.movement : this.config.movement;
        }

        protected override int BasePatk()
        {
            return this.config.patk;
        }

        protected override int BaseMatk()
        {
            return this.config.matk;
        }

        protected override int BaseMdef()
        {
            return this.config.mdef;
        }

        protected override int BasePdef()
        {
            return this.config.pdef;
        }

        protected override int BaseCritical()
        {
            return this.config.critical;
        }

        protected override int BaseResistCritical()
        {
            return this.config.resistCritical;
        }

        protected override int BaseMaxRage()
        {
            // Maximum rage reads the config's rate field, as for monsters.
            return this.config.rate;
        }

        protected override int BaseEva()
        {
            return this.config.eva;
        }

        protected override int BaseHit()
        {
            return this.config.hit;
        }

        public override int Fighting()
        {
            // Without our-side card data, fighting power defaults to 1.
            return cardVo != null ? cardVo.fight : 1;
        }

        public override EActorType BaseActorType()
        {
            // Fixed values: every role is a Card, a source and never a boss.
            return EActorType.Card;
        }

        public override bool IsSource()
        {
            return true;
        }

        public override bool IsBoss()
        {
            return false;
        }

        public override string Icon()
        {
            return this.config.icon;
        }

        public override string HalfBody()
        {
            return this.config.halfBody;
        }

        public override string Fetters1()
        {
            return this.config.fetters1;
        }

        public override string Fetters2()
        {
            return this.config.fetters2;
        }

        public override List<int> Ai()
        {
            return this.config.ai;
        }

        protected override float BaseJump()
        {
            // Our actors use the vo's jump; others use the config value converted to float.
            return cardVo != null ? cardVo.jump : (float)this.config.jump;
        }

        public override EElementType ElementType()
        {
            return this.config.element;
        }

        protected override HSkillInfo AttackSkill()
        {
            if (_attackSkill == null)
            {
                // For our actors the vo supplies both skill id and level; otherwise the config id
                // at level 1. The choice is made once, so a later camp change does not rebuild the
                // skill.
                _attackSkill = cardVo != null
                    ? new HSkillInfo(cardVo.attackSkill.id, cardVo.attackSkill.level)
                    : new HSkillInfo(this.config.attackSkill, 1);
            }
            return this._attackSkill;
        }

        protected override HSkillInfo ActiveSkill()
        {
            if (_activeSkill == null)
            {
                // Same per-camp choice and caching as the attack skill.
                _activeSkill = cardVo != null
                    ? new HSkillInfo(cardVo.activeSkill.id, cardVo.activeSkill.level)
                    : new HSkillInfo(this.config.activeSkill, 1);
            }
            return this._activeSkill;
        }

        protected override HSkillInfo SuperSkill()
        {
            if (_superSkill == null)
            {
                _superSkill = cardVo != null
                    ? new HSkillInfo(cardVo.superSkill.id, cardVo.superSkill.level)
                    : new HSkillInfo(this.config.superSkill, 1);
            }
            return this._superSkill;
        }

        protected override HSkillInfo MergeSkill()
        {
            if (_mergeSkill == null)
            {
                _mergeSkill = cardVo != null
                    ? new HSkillInfo(cardVo.mergeSkill.id, cardVo.mergeSkill.level)
                    : new HSkillInfo(this.config.mergeSkill, 1);
            }
            return this._mergeSkill;
        }

        protected override HSkillInfo ActiveSpiritSkill1()
        {
            if (_activeSpiritSkill == null)
            {
                _activeSpiritSkill = cardVo != null
                    ? new HSkillInfo(cardVo.activeSpiritSkill.id, cardVo.activeSpiritSkill.level)
                    : new HSkillInfo(this.config.activeSpiritSkill, 1);
            }
            return this._activeSpiritSkill;
        }

        protected override HSkillInfo ActiveSpiritSkill2()
        {
            if (_activeSpiritSkill2 == null)
            {
                _activeSpiritSkill2 = cardVo != null
                    ? new HSkillInfo(cardVo.activeSpiritSkill2.id, cardVo.activeSpiritSkill2.level)
                    : new HSkillInfo(this.config.activeSpiritSkill2, 1);
            }
            return this._activeSpiritSkill2;
        }

        protected override HSkillInfo PassiveSpiritSkill1()
        {
            if (_passiveSpiritSkill == null)
            {
                _passiveSpiritSkill = cardVo != null
                    ? new HSkillInfo(cardVo.passiveSpiritSkill.id, cardVo.passiveSpiritSkill.level)
                    : new HSkillInfo(this.config.passiveSpiritSkill, 1);
            }
            return this._passiveSpiritSkill;
        }

        protected override HSkillInfo PassiveSpiritSkill2()
        {
            if (_passiveSpiritSkill2 == null)
            {
                _passiveSpiritSkill2 = cardVo != null
                    ? new HSkillInfo(cardVo.passiveSpiritSkill2.id, cardVo.passiveSpiritSkill2.level)
                    : new HSkillInfo(this.config.passiveSpiritSkill2, 1);
            }
            return this._passiveSpiritSkill2;
        }

        protected CardCfg config
        {
            // Looked up on every access using the vo's baseCardId.
            get { return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(this.battleCardVo.baseCardId); }
        }

        protected BattleCardVo cardVo
        {
            // Checks isOur on each call, which asks the map info for the camp, so it is null for
            // any actor not on our side.
            get { return this.isOur ? this.battleCardVo : null; }
        }
    }
}
