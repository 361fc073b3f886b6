/*
 * Tracks one battle actor on the grid by wrapping a BattleCardVo that stores position, facing, hp,
 * mp, rage, used skills and move state. Subclasses supply base stats, identity and skills through
 * the abstract methods. Each stat is recomputed on every read as the subclass base plus bonuses
 * summed by reflection over the buffs in buffDic. The skill-end properties combine used-skill
 * records, buff restrictions, energy and whether the actor has moved, and GetSkillAndUse returns a
 * skill only when its check passes. ResetRound, SetIdle and ResetInfo reset turn and battle state,
 * and curAction and ResetInfo post MessageCenter events.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// Nothing returned by the Base* or skill methods is cached here, so every stat or skill read
    /// calls the subclass again.
    /// </summary>
    public abstract class HBattleActorInfo
    {
        /// <summary>
        /// Cache of the eight neighbouring cells with the own cell last; that last entry doubles as
        /// the key for spotting a position change.
        /// </summary>
        private List<Vector2> _gridRound9;

        /// <summary>
        /// Backing value for idleEnd; reading idleEnd also reports true once isDeath is set.
        /// </summary>
        protected bool _idleEnd;

        /// <summary>
        /// Backing flag for isCanMerge, which is masked by mergeSkillEnd when read.
        /// </summary>
        private bool _isCanMerge;

        /// <summary>
        /// Backing value for curAction; assign through curAction so the change message is posted.
        /// </summary>
        protected EActorAction _actorAction;

        protected BattleCardVo battleCardVo { get; private set; }

        /// <summary>
        /// The constructor calls the virtual UpdateCardInfoVo, so an override runs before the
        /// subclass constructor body and cannot rely on fields that body sets.
        /// </summary>
        protected HBattleActorInfo(BattleCardVo mVo)
        {
            UpdateCardInfoVo(mVo);
        }

        public virtual void UpdateCardInfoVo(BattleCardVo mVo)
        {
            // The vo is stored before buff effects are refreshed, because UpdateBuffList reads its
            // buffList and finds the actor through its x and y.
            this.battleCardVo = mVo;
            this.UpdateBuffList();
        }

        public virtual void UpdateBuffList()
        {
            // The actor is found fresh from the vo's position, so the position must already be set
            // when this runs.
            PureSingleton<HSkillBuffMgr>.instance.CheckBuffFxGo(actor, this.battleCardVo.buffList);
        }

        public BattleCardVo GetBattleCardVo()
        {
            // Overwrites the vo's buffList with the ids now in buffDic, so the returned object,
            // the same one this instance keeps using, reflects live buffs.
            battleCardVo.buffList = GetBuffList();
            return battleCardVo;
        }

        public HBattleActor actor
        {
            // Resolved on every read from the current grid position, so changing x or y changes
            // which actor is returned.
            get { return PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(this.vector2); }
        }

        #region BattleCardVo对应属性

        public long cardId
        {
            get { return this.battleCardVo.cardId; }
        }

        public int baseCardId
        {
            get { return this.battleCardVo.baseCardId; }
        }

        public bool Vector2Equals(int x, int y)
        {
            // Compares the vo-backed integer coordinates without building a Vector2.
            return this.x == x && this.y == y;
        }

        /// <summary>
        /// Position lives in the vo, so moving the actor here also changes what actor, gridInfo and
        /// GetGridRound9 return.
        /// </summary>
        public int x
        {
            get { return this.battleCardVo.x; }
            set { this.battleCardVo.x = value; }
        }

        public int y
        {
            get { return this.battleCardVo.y; }
            set { this.battleCardVo.y = value; }
        }

        public EDirection d
        {
            // Facing is stored as an int in the vo and cast to EDirection in both directions.
            get { return (EDirection) this.battleCardVo.d; }
            set { this.battleCardVo.d = (int) value; }
        }

        public Vector2 vector2
        {
            get { return new Vector2(this.x, this.y); }
        }
        public int hp
        {
            get
            { 
                try
                {
                    // Reads clamp the stored value to [0, maxHp]; stored 120 with maxHp 100 reads
                    // as 100, stored -5 reads as 0. If the clamp throws, the raw stored value is
                    // returned instead.
                    return Mathf.Clamp(this.battleCardVo.hp, 0, this.maxHp);
                }
                catch
                {
                    return this.battleCardVo.hp;
                }
            }
            // Writes clamp too, so damage past zero stores 0 rather than a negative hp.
            set { this.battleCardVo.hp = Mathf.Clamp(value, 0, this.maxHp); }
        }

        public float hpRatio
        {
            // Uses the clamped hp; hp 30 with maxHp 120 gives 0.25, while maxHp 0 gives 0f/0f,
            // which is NaN.
            get { return (float)this.hp / (float)this.maxHp; }
        }

        public int mp
        {
            get
            {
                try
                {
                    // Same clamping as hp, against maxMp.
                    return Mathf.Clamp(this.battleCardVo.mp, 0, this.maxMp);
                }
                catch
                {
                    return this.battleCardVo.mp;
                }
            }
            set { this.battleCardVo.mp = Mathf.Clamp(value, 0, this.maxMp); }
        }

        public float mpRatio
        {
            get { return (float)this.mp / (float)this.maxMp; }
        }

        public int rage
        {
            // The rage bound comes from BaseMaxRage on each read, not from the vo.
            get { return Mathf.Clamp(this.battleCardVo.rage, 0, this.maxRage); }
            set { this.battleCardVo.rage = Mathf.Clamp(value, 0, this.maxRage); }
        }

        public float rageRatio
        {
            // If maxRage is 0, clamped rage is 0 and the ratio is NaN.
            get { return (float)this.rage / (float)this.maxRage; }
        }

        public int maxHp
        {
            get { return this.battleCardVo.maxHp; }
            // Changing maxHp does not rewrite the stored hp; the hp getter clamps against the new
            // maximum on the next read.
            set { this.battleCardVo.maxHp = value; }
        }

        public int maxMp
        {
            get { return this.battleCardVo.maxMp; }
            set { this.battleCardVo.maxMp = value; }
        }

        public int maxRage
        {
            // Provided by the subclass and not stored in the vo, hence no setter.
            get { return this.BaseMaxRage(); }
        }

        public string alias
        {
            get { return this.battleCardVo.alias; }
        }

        public bool isLargeBoss
        {
            get { return battleCardVo.isBoss; }
        }

        public List<Vector2> GetGridRound9()
        {
            // Rebuilds when there is no cache yet or its last entry, the own cell, no longer
            // matches the current position.
            if (this._gridRound9 == null || this._gridRound9[this._gridRound9.Count - 1] != this.vector2)
            {
                // Offsets of the eight surrounding cells, diagonals included.
                List<Vector2> round = new List<Vector2>()
                {
                    new Vector2( 0,  1),
                    new Vector2( 1,  0),
                    new Vector2( 1,  1),
                    new Vector2( 0, -1),
                    new Vector2(-1,  0),
                    new Vector2(-1, -1),
                    new Vector2(-1,  1),
                    new Vector2( 1, -1),
                };
                this._gridRound9 = new List<Vector2>();
                // At (3,4) the list becomes (3,5),(4,4),(4,5),(3,3),(2,4),(2,3),(2,5),(4,3) and
                // then (3,4).
                round.ForEach(t => this._gridRound9.Add(this.vector2 + t));
                // The own cell must stay last because the staleness check reads it.
                this._gridRound9.Add(this.vector2);
            }
            // Callers receive the cached list itself, not a copy.
            return this._gridRound9;
        }

        //等级
        public int level
        {
            get { return this.battleCardVo.level; }
        }

        //来源类型
        public EConfigSource configSource
        {
            get { return this.battleCardVo.configSource; }
        }

        //阵营
        public EActorCamp camp
        {
            get
            {
                // The map info decides camp when present; if it is missing or answers None,
                // monsters count as Enemy and every other actor type as Our.
                EActorCamp camp = EActorCamp.None;
                if (PureSingleton<HBattleDataMgr>.instance.mapInfo != null)
                {
                    camp = PureSingleton<HBattleDataMgr>.instance.mapInfo.GetCamp(this);
                }
                if (camp == EActorCamp.None)
                {
                    return this.BaseActorType() == EActorType.Monster ? EActorCamp.Enemy : EActorCamp.Our;
                }
                else
                {
                    return camp;
                }
            }
        }

        //组ID
        public int groupId
        {
            get { return battleCardVo.groupId; }
        }

        //是否从卡牌表得到的数据
        public bool isCardSource
        {
            get { return this.configSource == EConfigSource.Card; }
        }

        //是否从怪物表得到的数据
        public bool isMonsterSource
        {
            get { return this.configSource == EConfigSource.Monster; }
        }

        //是否我方
        public bool isOur
        {
            get { return this.camp == EActorCamp.Our; }
        }

        //是否是敌人
        public bool isEnemy
        {
            get { return this.camp == EActorCamp.Enemy; }
        }

        public float altitude
        {
            // Taken from the path-finding node state at the actor's current cell.
            get { return this.gridInfo.altitude; }
        }

        public HAStarState gridInfo
        {
            get { return PureSingleton<HBattleNodeUtil>.instance.GetNodeState(this.x, this.y); }
        }

        #endregion
        public CardAICfg RandomAi()
        {
            // Returns null when the subclass lists no AI ids; Random.Range with int bounds
            // excludes the maximum, so index lies in 0..Count-1.
            if (this.Ai().Count == 0) return null;
            int index = Random.Range(0, this.Ai().Count);
            return BaseCfgHelper<CardAICfgHelper, CardAICfg>.instance.GetCfg(this.Ai()[index]);
        }

        public int patk
        {
            get
            {
                // The rate bonus scales the base and the flat bonus is added after, each truncated
                // to int; base 100, patkRate sum 0.25 and patk sum 10 give (int)125 + 10 = 135.
                return (int)(this.BasePatk() * (1 + this.GetStateValue("patkRate"))) + (int)this.GetStateValue("patk");
            }
        }

        public int matk
        {
            get
            {
                // Same rate-then-flat formula as patk, using the matk fields.
                return (int)(this.BaseMatk() * (1 + this.GetStateValue("matkRate"))) + (int)this.GetStateValue("matk");
            }
        }

        public int pdef
        {
            // The defence, critical, evasion, hit and movement stats below add only a flat buff
            // bonus, truncated to int, to the subclass base.
            get { return this.BasePdef() + (int)this.GetStateValue("pdef"); }
        }

        public int mdef
        {
            get { return this.BaseMdef() + (int)this.GetStateValue("mdef"); }
        }

        public float pDmgRemission
        {
            // Damage reduction has no base value; it is purely the sum over buffs.
            get { return this.GetStateValue("pDamageReduction"); }
        }

        public float mDmgRemission
        {
            get { return this.GetStateValue("mDamageReduction"); }
        }

        public int critical
        {
            get { return this.BaseCritical() + (int)this.GetStateValue("critical"); }
        }

        public int resistCritical
        {
            get { return this.BaseResistCritical() + (int)this.GetStateValue("resistCritical"); }
        }

        public int eva
        {
            get { return this.BaseEva() + (int)this.GetStateValue("eva"); }
        }

        public int hit
        {
            get { return this.BaseHit() + (int)this.GetStateValue("hit"); }
        }

        public int movement
        {
            get { return this.BaseMovement() + (int)this.GetStateValue("movement"); }
        }

        public float jump
        {
            // The base is a float but the buff bonus is truncated to int first, so a summed jump
            // bonus of 1.5 adds 1.
            get { return this.BaseJump() + (int)this.GetStateValue("jump"); }
        }

        /// <summary>
        /// 伤害吸收，传入伤害量，返回吸收的伤害量
        /// </summary>
        public int DamageAbsorb(int damage)
        {
            // Buffs are visited in buffDic value order; each takes up to its canDamageAbsorb from
            // the remaining damage and adds it to its own damageAbsorb. Damage 50 with buffs able
            // to take 30 and 40 gives 30 then 20 and returns 50; once damage reaches 0 later buffs
            // are skipped.
            int absorb = 0;
            this.buffDic.Values.ForEach(skillInfo =>
            {
                if (damage != 0)
                {
                    int absorbed = Mathf.Min(skillInfo.canDamageAbsorb, damage);
                    skillInfo.damageAbsorb += absorbed; //吸收的伤害量
                    damage -= absorbed;
                    absorb += absorbed;
                }
            });
            return absorb;
        }

        //克制系数
        public float GetEmelentAddition(EElementType targetElementType)
        {
            // Sums each buff's addition for this actor's own element, not the target's, then adds
            // the map-wide addition for the own element against targetElementType.
            return this.buffDic.Values.Sum(state => state.GetEmelentAddition((int) this.ElementType()))
                   + PureSingleton<HMapAttributeMgr>.instance.GetElementAttition(this.ElementType(),
                       targetElementType);
        }

//        是否魔法足够
        public bool IsEnoughEnergy(HSkillInfo skillInfo)
        {
            // A null skill counts as unaffordable; mp and rage are the clamped values and costs
            // are compared with >=, so exactly enough energy passes.
            return skillInfo != null && this.mp >= skillInfo.cfgSkill.costMp && this.rage >= skillInfo.cfgSkill.costRage;
        }

        public float GetStateValue(string filedName)
        {
            try
            {
                // Reads the public field named filedName from each buff's cfg by reflection,
                // converts it through ToString and float.Parse, and sums; an empty buffDic gives
                // 0.
                return this.buffDic.Values
                    .Select(state => new {state, fieldInfo = state.cfg.GetType().GetField(filedName)})
                    .Select(a => float.Parse(a.fieldInfo.GetValue(a.state.cfg).ToString()))
                    .Sum();
            }
            catch
            {
                // If any buff's cfg lacks the field or holds a non-numeric value, the whole sum
                // becomes 0 after logging, discarding the other buffs' values.
                OutLog.LogError("获取Buff状态属性值报错", filedName);
                return 0;
            }
        }

        public List<int> GetBuffList()
        {
            // Buff ids in buffDic value order; GetBattleCardVo stores this list back into the vo.
            return this.buffDic.Values.Select(tempBuffInfo => tempBuffInfo.buffId).ToList();
        }

        public List<HBuffInfo> GetBeneficialBuffList()
        {
            // Only buffs with a non-empty icon are returned, so beneficial buffs without an icon
            // are left out.
            return this.buffDic.Values
                .Where(buffInfo => buffInfo.cfg.stateType == EBuffStateType.Benefit &&
                                   !string.IsNullOrEmpty(buffInfo.cfg.icon)).ToList();
        }

        public List<HBuffInfo> GetHarmfulBuffList()
        {
            return this.buffDic.Values
                .Where(buffInfo => buffInfo.cfg.stateType == EBuffStateType.Harmful &&
                                   !string.IsNullOrEmpty(buffInfo.cfg.icon)).ToList();
        }

        public bool IsRestriction(EBuffRestriction res)
        {
            // True as soon as any single buff imposes the restriction; false with no buffs.
            return this.buffDic.Values.Any(state => state.IsRestriction(res));
        }

        /// <summary>
        /// Also forces idleEnd to read true.
        /// </summary>
        public bool isDeath { get; set; }

        public bool isCanMerge
        {
            // Reads false whenever mergeSkillEnd is true, whatever was assigned.
            get { return !this.mergeSkillEnd && this._isCanMerge; }
            set { this._isCanMerge = value; }
        }


        /// <summary>
        /// 使用技能
        /// </summary>
        /// <param name="skillType"></param>
        public void UseSkill(ESkillType skillType)
        {
            // Each skill type is recorded at most once; a repeat call leaves the list unchanged.
            if (!this.battleCardVo.usedSkills.Contains((int)skillType))
            {
                this.battleCardVo.usedSkills.Add((int)skillType);
            }
        }

        public void UseSkill(EActorAction actorAction)
        {
            // Move is tracked through isMoved rather than usedSkills; any other action is cast to
            // ESkillType by its integer value, so the two enums must share numbering.
            if (actorAction == EActorAction.Move)
            {
                this.moveEnd = true;
            }
            else
            {
                this.UseSkill((ESkillType)actorAction);
            }
        }

        public bool IsUseSkill(ESkillType skillType)
        {
            return this.battleCardVo.usedSkills.Contains((int)skillType);
        }

        public bool IsIdle()
        {
            // Each bracket is true when that skill does not end the turn (missing, no endAction,
            // or unused); negating their conjunction gives true once any of the attack, active,
            // merge or super skills has endAction set and has been used.
            return !((this.attackSkill.IsNull || !this.attackSkill.cfgSkill.endAction ||
                    !this.battleCardVo.usedSkills.Contains((int)ESkillType.Attack))
                   && (this.activeSkill.IsNull || !this.activeSkill.cfgSkill.endAction ||
                       !this.battleCardVo.usedSkills.Contains((int)ESkillType.Active))
                   && (this.mergeSkill.IsNull || !this.mergeSkill.cfgSkill.endAction ||
                       !this.battleCardVo.usedSkills.Contains((int)ESkillType.Merge))
                   && (this.superSkill.IsNull || !this.superSkill.cfgSkill.endAction ||
                       !this.battleCardVo.usedSkills.Contains((int)ESkillType.Super)))
                ;
        }

        public bool idleEnd
        {
            // Dead actors always report idle end, even after ResetRound clears the flag.
            get { return this._idleEnd || this.isDeath; }
            set { this._idleEnd = value; }
        }

        public bool moveEnd
        {
            // True if the actor already moved, a buff forbids moving, or movement is 0; assigning
            // false only clears isMoved, so the getter may still read true.
            get { return this.battleCardVo.isMoved || this.IsRestriction(EBuffRestriction.NoMove) || this.movement == 0; }
            set { this.battleCardVo.isMoved = value; }
        }

        public bool attackSkillEnd
        {
            get
            {
                // Short-circuit order keeps the null checks ahead of reading cfgSkill. The skill
                // is unavailable once used, when data is missing, when a buff forbids it, when
                // energy is short, or after moving unless canUseAfterMove is set.
                return this.IsUseSkill(ESkillType.Attack) ||
                       this.attackSkill == null || this.attackSkill.cfgSkill == null || this.attackSkill.cfgEffect == null ||
                       this.IsRestriction(EBuffRestriction.NoAttackSkill) ||
                       !this.IsEnoughEnergy(this.attackSkill) ||
                       (!this.attackSkill.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool activeSkillEnd
        {
            get
            {
                return this.IsUseSkill(ESkillType.Active) ||
                       this.activeSkill == null || this.activeSkill.cfgSkill == null || this.activeSkill.cfgEffect == null ||
                       this.IsRestriction(EBuffRestriction.NoActiveSkill) ||
                       !this.IsEnoughEnergy(this.activeSkill) ||
                       (!this.activeSkill.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool activeSpiritSkill1End
        {
            get
            {
                // Both active spirit skills share the NoActiveSpiritSkill restriction.
                return this.IsUseSkill(ESkillType.ActiveSpirit1) ||
                       this.activeSpiritSkill1 == null || this.activeSpiritSkill1.cfgSkill == null ||
                       this.IsRestriction(EBuffRestriction.NoActiveSpiritSkill) ||
                       this.activeSpiritSkill1.cfgEffect == null || !this.IsEnoughEnergy(this.activeSpiritSkill1) ||
                       (!this.activeSpiritSkill1.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool activeSpiritSkill2End
        {
            get
            {
                return this.IsUseSkill(ESkillType.ActiveSpirit2) ||
                       this.activeSpiritSkill2 == null || this.activeSpiritSkill2.cfgSkill == null ||
                       this.IsRestriction(EBuffRestriction.NoActiveSpiritSkill) ||
                       this.activeSpiritSkill2.cfgEffect == null || !this.IsEnoughEnergy(this.activeSpiritSkill2) ||
                       (!this.activeSpiritSkill2.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool passiveSpiritSkill1End
        {
            get
            {
                // Passive spirit skills have no used-skill or restriction check, so they stay
                // available while data, energy and the move rule allow.
                return this.passiveSpiritSkill1 == null ||
                       this.passiveSpiritSkill1.cfgSkill == null ||
                       this.passiveSpiritSkill1.cfgEffect == null ||
                       !this.IsEnoughEnergy(this.passiveSpiritSkill1) ||
                       (!this.passiveSpiritSkill1.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool passiveSpiritSkill2End
        {
            get
            {
                return this.passiveSpiritSkill2 == null ||
                       this.passiveSpiritSkill2.cfgSkill == null ||
                       this.passiveSpiritSkill2.cfgEffect == null ||
                       !this.IsEnoughEnergy(this.passiveSpiritSkill2) ||
                       (!this.passiveSpiritSkill2.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool superSkillEnd
        {
            get
            {
                return this.IsUseSkill(ESkillType.Super) ||
                       this.superSkill == null || this.superSkill.cfgSkill == null || this.superSkill.cfgEffect == null ||
                       this.IsRestriction(EBuffRestriction.NoSuperSkill) ||
                       !this.IsEnoughEnergy(this.superSkill) ||
                       (!this.superSkill.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool mergeSkillEnd
        {
            get
            {
                // !meetMerge comes first, so mergeSkill and its cfgSkill are known to be non-null
                // by the time canUseAfterMove is read.
                return !this.meetMerge ||
                       this.IsUseSkill(ESkillType.Merge) ||
                       this.IsRestriction(EBuffRestriction.NoMargeSkill) ||
                       (!this.mergeSkill.cfgSkill.canUseAfterMove && this.moveEnd);
            }
        }

        public bool meetMerge
        {
            get
            {
                // Merge is possible when the skill and both of its configs exist and energy covers
                // its cost.
                return this.mergeSkill != null &&
                       this.mergeSkill.cfgSkill != null &&
                       this.mergeSkill.cfgEffect != null &&
                       this.IsEnoughEnergy(this.mergeSkill);
            }
        }

        public EActorAction curAction
        {
            get { return _actorAction; }
            set
            {
                _actorAction = value;
                // Posted on every assignment, including reassigning the same value.
                MessageCenter.PostMessage(EMessage.Battle_Action_State_Change);
            }
        }

        public HSkillInfo GetSkill(EActorAction action)
        {
            // EActorAction reaches ESkillType through its integer value.
            return this.GetSkill((int)action);
        }

        public HSkillInfo GetSkill(int type)
        {
            return this.GetSkill((ESkillType) type);
        }

        public HSkillInfo GetSkill(ESkillType type)
        {
            if (type == ESkillType.Attack)
            {
                return this.attackSkill;
            }
            else if (type == ESkillType.Active)
            {
                return this.activeSkill;
            }
            else if (type == ESkillType.Merge)
            {
                return this.mergeSkill;
            }
            else if (type == ESkillType.Super)
            {
                return this.superSkill;
            }
            else if (type == ESkillType.ActiveSpirit1)
            {
                return this.activeSpiritSkill1;
            }
            else if (type == ESkillType.ActiveSpirit2)
            {
                return this.activeSpiritSkill2;
            }
            else if (type == ESkillType.PassiveSpirit)
            {
                // PassiveSpirit maps to the first passive spirit slot.
                return this.passiveSpiritSkill1;
            }
            else if (type == ESkillType.PassiveSpirit2)
            {
                return this.passiveSpiritSkill2;
            }
            // Types with no slot return null.
            return null;
        }

        public HSkillInfo GetSkillAndUse(ESkillType type)
        {
            if (type == ESkillType.Attack)
            {
                // Returns a skill only if its End check allows it; usedSkills is not changed here,
                // only UseSkill records use.
                return this.attackSkillEnd ? null : this.attackSkill;
            }
            else if (type == ESkillType.Active)
            {
                return this.activeSkillEnd ? null : this.activeSkill;
            }
            else if (type == ESkillType.Merge)
            {
                // Merge is gated by meetMerge alone, so the used, restriction and move checks of
                // mergeSkillEnd are not applied here.
                return !this.meetMerge ? null : this.mergeSkill;
            }
            else if (type == ESkillType.Super)
            {
                return this.superSkillEnd ? null : this.superSkill;
            }
            else if (type == ESkillType.ActiveSpirit1)
            {
                return this.activeSpiritSkill1End ? null : this.activeSpiritSkill1;
            }
            else if (type == ESkillType.ActiveSpirit2)
            {
                return this.activeSpiritSkill2End ? null : this.activeSpiritSkill2;
            }
            else if (type == ESkillType.PassiveSpirit)
            {
                return this.passiveSpiritSkill1End ? null : this.passiveSpiritSkill1;
            }
            else if (type == ESkillType.PassiveSpirit2)
            {
                return this.passiveSpiritSkill2End ? null : this.passiveSpiritSkill2;
            }
            return null;
        }

        public HSkillInfo attackSkill
        {
            // Each property forwards to the subclass method, which decides any caching.
            get { return this.AttackSkill(); }
        }

        public HSkillInfo activeSkill
        {
            get { return this.ActiveSkill(); }
        }

        public HSkillInfo mergeSkill
        {
            get { return this.MergeSkill(); }
        }

        public HSkillInfo superSkill
        {
            get { return this.SuperSkill(); }
        }

        public HSkillInfo activeSpiritSkill1
        {
            get { return this.ActiveSpiritSkill1(); }
        }

        public HSkillInfo activeSpiritSkill2
        {
            get { return this.ActiveSpiritSkill2(); }
        }

        public HSkillInfo passiveSpiritSkill1
        {
            get { return this.PassiveSpiritSkill1(); }
        }

        public HSkillInfo passiveSpiritSkill2
        {
            get { return this.PassiveSpiritSkill2(); }
        }

        #region Abstract Methods

        protected abstract int BasePdef();

        protected abstract int BaseMdef();

        protected abstract int BasePatk();

        protected abstract int BaseMatk();

        protected abstract int BaseCritical();

        protected abstract int BaseResistCritical();

        protected abstract int BaseMaxRage();

        protected abstract int BaseEva();

        protected abstract int BaseHit();

        protected abstract float BaseJump();

        public abstract int BaseSpeed();

        protected abstract int BaseMovement();

        public abstract int Fighting();

        protected abstract HSkillInfo AttackSkill();

        protected abstract HSkillInfo ActiveSkill();

        protected abstract HSkillInfo SuperSkill();

        protected abstract HSkillInfo MergeSkill();

        protected abstract HSkillInfo ActiveSpiritSkill1();

        protected abstract HSkillInfo ActiveSpiritSkill2();

        protected abstract HSkillInfo PassiveSpiritSkill1();

        protected abstract HSkillInfo PassiveSpiritSkill2();

        public abstract EActorType BaseActorType();

        public abstract EElementType ElementType();

        public abstract ECareerType Career();

        public abstract bool IsSource();

        public abstract bool IsBoss();

        public abstract string Model();

        public abstract string Name();

        public abstract string BaseName();

        public abstract int Quality();

        public abstract string Icon();

        public abstract string HalfBody();

        public abstract string Fetters1();

        public abstract string Fetters2();

        public abstract List<int> Ai();

        #endregion

        /// <summary>
        /// Active buffs read by every stat, restriction and absorb computation; value order sets
        /// both the absorb order and the GetBuffList order.
        /// </summary>
        public Dictionary<int, HBuffInfo> buffDic = new Dictionary<int, HBuffInfo>();

        public void ResetRound()
        {
            // Clears only turn idle and action state; moveEnd and usedSkills in the vo are
            // untouched.
            this.idleEnd = false;
            this.curAction = EActorAction.None;
        }

        public void SetIdle()
        {
            this.idleEnd = true;
            // Also marks the actor moved, which ends every skill whose config disallows use after
            // moving.
            this.moveEnd = true;
        }

        public void ResetInfo()
        {
            // Buffs are removed through the buff manager first, then hp and mp are refilled
            // through the clamping setters and rage emptied.
            PureSingleton<HSkillBuffMgr>.instance.RemoveAllBuff(this);
            this.hp = this.maxHp;
            this.mp = this.maxMp;
            this.rage = 0;
            // Each change is announced with the actor found at the current position.
            MessageCenter.PostMessage(EMessage.Battle_Change_Hp, this.actor);
            MessageCenter.PostMessage(EMessage.Battle_Change_Mp, this.actor);
            MessageCenter.PostMessage(EMessage.Battle_Change_Rage, this.actor);
        }
    }
}
