/*
 * Holds one card's state (stats, taste values, skill slots, equipment ids, crystals) and derives
 * its config rows on demand. The cfg property looks up the base config by baseId, and the stage,
 * upstar, advance, evolution and piece properties each go through it, so every read repeats that
 * lookup. GetSkill maps an ESkillType to one of eight skill fields, and GetSkillType maps a skill
 * back by id. skillList and FoodList are built on first read and cached. EquipVo resolves an
 * equipment id through the equipment data manager, and FoodValueInfo pairs a taste type with its
 * value.
 */
using System;
using System.Collections.Generic;
using battle;
[Serializable]
public class CardVo
{
    public GameType.GetWayType wayType;
    public long cardId;
    public int baseId;
    /// <summary>
    /// 是否处于分解界面中
    /// </summary>
    public bool isDecompose;
    public string name;
    public int level;
    //阶数
    public int stage;
    public int exp;
    public int star;
    public ECareerType career;
    public EElementType element;
    public double trainHp;
    public int hp;
    public double trainMp;
    public int mp;
    public bool isTrainDead;
    public bool isConvoy;
    public bool isEvaluate;
    public int trainRate;
    public int patk;
    public int matk;
    public int movement;
    public float jump;
    public int speed;
    public int eva;
    public int pdef;
    public int mdef;
    public int hit;
    public int critical;
    public int resistCritical;
    public int fighting;
    public int sweet;
    public int crisp;
    public int delicious;
    public int pungent;
    public int satiety;

    public int talent;
    public HSkillInfo attackSkill;
    public HSkillInfo activeSkill;
    public HSkillInfo mergeSkill;
    public HSkillInfo superSkill;
    public HSkillInfo activeSpiritSkill;
    public HSkillInfo activeSpiritSkill2;
    public HSkillInfo passiveSpiritSkill;
    public HSkillInfo passiveSpiritSkill2;
    /// <summary>
    /// Raw equipment ids, where empty entries are allowed; TheEquipList skips them.
    /// </summary>
    public List<string> equipList = new List<string>();
    public List<int> addedBuffItem = new List<int>();
    /// <summary>
    /// Placed crystal items, each located by area and grid, as CrystalData below.
    /// </summary>
    public List<CrystalData> crystalVos = new List<CrystalData>();
    public string FriendName;
    public long FriendId;

    #region 从服务器返回行数据，直接写死
    /// <summary>
    /// Builds a new list on every read and skips null or empty ids, so its indexes need not match
    /// equipList; for example, ["a", "", "b"] yields two EquipVo with ids "a" and "b".
    /// </summary>
    public List<EquipVo> TheEquipList
    {
        get
        {
            List<EquipVo> tempList = new List<EquipVo>();
            for( int i = 0; i < equipList.Count; i++ )
            {
                if( !string.IsNullOrEmpty( equipList[i] ) )
                {
                    tempList.Add( new EquipVo() { id = equipList[i] } );
                }
            }
            return tempList;
        }
    }
    #endregion
    public string stageName
    {
        get
        {
            return cfg.stageName;

        }
    }
    public string stageIconBg
    {
        get
        {
            return cfg.stageIconBg;
        }
    }
    public CardCfg cfg
    {
        get
        {
            // Every derived property below calls this, so a baseId with no config row affects all
            // of them.
            return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg( baseId );
        }
    }
    public CardExpCfg expCfg
    {
        get
        {
            // Keyed by the next level, not the current one: a card at level 5 reads row 6.
            return BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg( level + 1 );
        }
    }
    public CardUpstarCfg UpstarCfg
    {
        get
        {
            // The key is the card type number and star joined by an underscore; for example, type
            // 2 at 3 stars gives "2_3". PcsCfg builds the same key by concatenation.
            return BaseCfgHelper<CardUpstarCfgHelper, CardUpstarCfg>.instance.GetCfg( string.Format( "{0}_{1}", ( int )cfg.type,star) );
        }
    }
    public CardAdvanceCfg AdvanceCfg
    {
        get
        {
            return BaseCfgHelper<CardAdvanceCfgHelper, CardAdvanceCfg>.instance.GetCfg( cfg.suitId );
        }
    }
    public CardEvolutionCfg EvolutionCfg
    {
        get
        {
            // An id of 0 means the card has no super evolution, and null is returned without a
            // lookup.
            if( cfg.super_evolution_id == 0 )
            {
                return null;
            }
            else
            {
                return BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>.instance.GetCfg( cfg.super_evolution_id );
            }
        }
    }
    public CardPcsCfg PcsCfg
    {
        get
        {
            return BaseCfgHelper<CardPcsCfgHelper, CardPcsCfg>.instance.GetCfg( ( int )cfg.type + "_" + star );
        }
    }
    /// <summary>
    /// Covers the eight slot types in a fixed order; any other type gives null, and a listed type
    /// also gives null while its field is unset.
    /// </summary>
    public HSkillInfo GetSkill(ESkillType type)
    {
        if(type == ESkillType.Attack)
        {
            return attackSkill;
        }
        else if(type == ESkillType.Active)
        {
            return activeSkill;
        }
        else if(type == ESkillType.Merge)
        {
            return mergeSkill;
        }
        else if(type == ESkillType.Super)
        {
            return superSkill;
        }
        else if(type == ESkillType.ActiveSpirit1)
        {
            return activeSpiritSkill;
        }
        else if(type == ESkillType.ActiveSpirit2)
        {
            return activeSpiritSkill2;
        }
        else if(type == ESkillType.PassiveSpirit)
        {
            return passiveSpiritSkill;
        }
        else if(type == ESkillType.PassiveSpirit2)
        {
            return passiveSpiritSkill2;
        } 
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Compares by id, not by reference, and skips unset slots, checking them in the same order as
    /// GetSkill. The first slot whose id matches wins, so if two slots share an id the earlier one
    /// is returned. With no match, the result is the zero value of ESkillType.
    /// </summary>
    public ESkillType GetSkillType(HSkillInfo skill)
    {
        if(attackSkill != null && skill.id == attackSkill.id)
        {
            return ESkillType.Attack;
        }
        else if(activeSkill != null && skill.id == activeSkill.id)
        {
            return ESkillType.Active;
        }
        else if(mergeSkill != null && skill.id == mergeSkill.id)
        {
            return ESkillType.Merge;
        }
        else if(superSkill != null && skill.id == superSkill.id)
        {
            return ESkillType.Super;
        }
        else if(activeSpiritSkill != null && skill.id == activeSpiritSkill.id)
        {
            return ESkillType.ActiveSpirit1;
        }
        else if(activeSpiritSkill2 != null && skill.id == activeSpiritSkill2.id)
        {
            return ESkillType.ActiveSpirit2;
        }
        else if(passiveSpiritSkill != null && skill.id == passiveSpiritSkill.id)
        {
            return ESkillType.PassiveSpirit;
        }
        else if(passiveSpiritSkill2 != null && skill.id == passiveSpiritSkill2.id)
        {
            return ESkillType.PassiveSpirit2;
        }
        else
        {
            return 0;
        }
    }

    private List<HSkillInfo> _skillList;
    public List<HSkillInfo> skillList
    {
        get
        {
            // Filled only on the first read. Slots that are null or have id 0 count as empty and
            // are left out. Later assignments to the skill fields do not reach the cached list.
            if( _skillList == null )
            {
                _skillList = new List<HSkillInfo>();
                if( attackSkill != null && attackSkill.id != 0 )
                {
                    _skillList.Add( attackSkill );
                }
                if( activeSkill != null && activeSkill.id != 0 )
                {
                    _skillList.Add( activeSkill );
                }
                if( mergeSkill != null && mergeSkill.id != 0 )
                {
                    _skillList.Add( mergeSkill );
                }
                if( superSkill != null && superSkill.id != 0 )
                {
                    _skillList.Add( superSkill );
                }
                if( activeSpiritSkill != null && activeSpiritSkill.id != 0 )
                {
                    _skillList.Add( activeSpiritSkill );
                }
                if( activeSpiritSkill2 != null && activeSpiritSkill2.id != 0 )
                {
                    _skillList.Add( activeSpiritSkill2 );
                }
                if( passiveSpiritSkill != null && passiveSpiritSkill.id != 0 )
                {
                    _skillList.Add( passiveSpiritSkill );
                }
                if( passiveSpiritSkill2 != null && passiveSpiritSkill2.id != 0 )
                {
                    _skillList.Add( passiveSpiritSkill2 );
                }
            }
            return _skillList;
        }
    }

    private List<FoodValueInfo> foodList;
    public List<FoodValueInfo> FoodList
    {
        get
        {
            // Built once with five entries in a fixed order: satiety, then sweet, crisp, delicious
            // and pungent. Later changes to those fields are not reflected.
            if( foodList == null )
            {
                foodList = new List<FoodValueInfo>();
                foodList.Add(new FoodValueInfo(FoodType.Satiety,satiety));
                foodList.Add(new FoodValueInfo(FoodType.sweet,sweet));
                // crisp is stored under FoodType.acid, delicious under fresh, and pungent under
                // hot, as the pairing below shows.
                foodList.Add(new FoodValueInfo(FoodType.acid,crisp));
                foodList.Add(new FoodValueInfo(FoodType.fresh,delicious));
                foodList.Add(new FoodValueInfo(FoodType.hot,pungent));
            }
            return foodList;
        }
    }

}
[Serializable]
public class EquipVo
{
    public string id;

    public Equipment equip
    {
        get
        {
            // Resolved through the equipment data manager on every read, not stored.
            return PureSingleton<UIEquipDataMgr>.instance.GetEquipment( id );
        }
    }
}

[Serializable]
public class CrystalData
{
    public int baseItemId;
    public int area;
    public int grid;
}

public class FoodValueInfo
{
    public FoodType type;
    public int value;
    public FoodValueInfo(FoodType type,int value)
    {
        this.type = type;
        this.value = value;
    }
} 
