/*
 * Supplies a monster's base stats, identity and skills from the MonsterCfg row selected by the
 * vo's baseCardId, filling the abstract members of HBattleActorInfo. Each stat read looks the
 * config up again, so only skill objects are cached: each is built on first request at level 1
 * from the config's skill id and reused afterwards.
 */
using System.Collections.Generic;
using LitJson;

namespace battle
{
    /// <summary>
    /// Skills are cached per instance, so a later UpdateCardInfoVo that changes baseCardId leaves
    /// already built skills in place while stats follow the new config.
    /// </summary>
    public class HBattleMonsterInfo : HBattleActorInfo
    {
        /// <summary>
        /// Lazily built skill objects, one per slot, null until first requested.
        /// </summary>
        private HSkillInfo _attackSkill;
        private HSkillInfo _activeSkill;
        private HSkillInfo _superSkill;
        private HSkillInfo _mergeSkill;
        private HSkillInfo _activeSpiritSkill;
        private HSkillInfo _activeSpiritSkill2;
        private HSkillInfo _passiveSpiritSkill;
        private HSkillInfo _passiveSpiritSkill2;

        /// <summary>
        /// The base constructor stores the vo and refreshes buff effects.
        /// </summary>
        public HBattleMonsterInfo(BattleCardVo mVo) : base(mVo)
        {
        }

        public override ECareerType Career()
        {
            // Identity values come straight from the config row.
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
            // Speed and movement have no per-card override for monsters.
            return this.config.speed;
        }

        protected override int BaseMovement()
        {
            return this.config.movement;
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
            // Maximum rage comes from the config's rate field.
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

        public override EActorType BaseActorType()
        {
            // The actor type comes from config; the base camp fallback treats Monster as Enemy.
            return this.config.actorType;
        }

        public override bool IsSource()
        {
            // Config flags are stored as ints; only the value 1 counts as true.
            return this.config.isSource == 1;
        }

        public override bool IsBoss()
        {
            return this.config.isBoss == 1;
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
            // Returns the config's list itself; RandomAi picks one id from it.
            return this.config.ai;
        }

        protected override float BaseJump()
        {
            // The config's jump value is converted to float.
            return (float)this.config.jump;
        }

        public override int Fighting()
        {
            // Fighting value is taken directly from the config.
            return this.config.fighting;
        }

        public override EElementType ElementType()
        {
            return this.config.element;
        }

        protected override HSkillInfo AttackSkill()
        {
            if (this._attackSkill == null)
            {
                // Built once at level 1; later calls return the same object.
                this._attackSkill = new HSkillInfo(this.config.attackSkill, 1);
            }
            return this._attackSkill;
        }

        protected override HSkillInfo ActiveSkill()
        {
            if (this._activeSkill == null)
            {
                this._activeSkill = new HSkillInfo(this.config.activeSkill, 1);
            }
            return this._activeSkill;
        }

        protected override HSkillInfo SuperSkill()
        {
            if (this._superSkill == null)
            {
                this._superSkill = new HSkillInfo(this.config.superSkill, 1);
            }
            return this._superSkill;
        }

        protected override HSkillInfo MergeSkill()
        {
            if (this._mergeSkill == null)
            {
                this._mergeSkill = new HSkillInfo(this.config.mergeSkill, 1);
            }
            return this._mergeSkill;
        }

        protected override HSkillInfo ActiveSpiritSkill1()
        {
            if (this._activeSpiritSkill == null)
            {
                this._activeSpiritSkill = new HSkillInfo(this.config.activeSpiritSkill, 1);
            }
            return this._activeSpiritSkill;
        }

        protected override HSkillInfo ActiveSpiritSkill2()
        {
            if (this._activeSpiritSkill2 == null)
            {
                this._activeSpiritSkill2 = new HSkillInfo(this.config.activeSpiritSkill2, 1);
            }
            return this._activeSpiritSkill2;
        }

        protected override HSkillInfo PassiveSpiritSkill1()
        {
            if (this._passiveSpiritSkill == null)
            {
                this._passiveSpiritSkill = new HSkillInfo(this.config.passiveSpiritSkill, 1);
            }
            return this._passiveSpiritSkill;
        }

        protected override HSkillInfo PassiveSpiritSkill2()
        {
            if (this._passiveSpiritSkill2 == null)
            {
                this._passiveSpiritSkill2 = new HSkillInfo(this.config.passiveSpiritSkill2, 1);
            }
            return this._passiveSpiritSkill2;
        }

        protected MonsterCfg config
        {
            // Looked up on every access by baseCardId, so each stat read above queries the config
            // helper.
            get { return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(this.battleCardVo.baseCardId); }
        }
    }
}
