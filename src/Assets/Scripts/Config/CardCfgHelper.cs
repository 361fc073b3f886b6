/*
 * Defines the shared card stat block, the player card row built on it, and a helper that searches
 * the loaded card rows. CardBaseCfg carries stats, skill ids and fetter names, and from them
 * derives a fighting score, localized names and quality sprite names. Several of its list
 * properties are built on first read and then cached. CardCfg adds growth, fragment and equipment
 * links, resolved through EquipCfgHelper and CardAdvanceCfgHelper. CardCfgHelper filters its
 * cfgList for pokedex, fragment and name lookups. Fetters calls back into CardCfgHelper.instance,
 * so the card rows should be loaded before it is first read.
 */
using System.Collections.Generic;
using Logic;

// 卡牌基础信息(CardBaseCfg)
public class CardBaseCfg
{
    /// <summary>
    /// unitStaticData.id
    /// </summary>
    public int id;

    /// <summary>
    /// unitStaticData.baseName
    /// </summary>
    public string _name;

    /// <summary>
    /// unitStaticData.cardStar
    /// </summary>
    public int level;

    /// <summary>
    /// unitStaticData.cardStage
    /// </summary>
    public int quality;

    /// <summary>
    /// unitStaticData.career
    /// </summary>
    public ECareerType career;

    /// <summary>
    /// unitStaticData.aiId
    /// </summary>
    public List<int> ai;

    /// <summary>
    /// unitStaticData.element
    /// </summary>
    public EElementType element;

    /// <summary>
    /// unitStaticData.hp
    /// </summary>
    public int hp;

    /// <summary>
    /// unitStaticData.mp
    /// </summary>
    public int mp;

    /// <summary>
    /// unitStaticData.patk
    /// </summary>
    public int patk;

    /// <summary>
    /// unitStaticData.matk
    /// </summary>
    public int matk;

    /// <summary>
    /// unitStaticData.rate
    /// </summary>
    public int rate;

    /// <summary>
    /// unitStaticData.movement
    /// </summary>
    public int movement;

    /// <summary>
    /// unitStaticData.jump
    /// </summary>
    public double jump;

    /// <summary>
    /// unitStaticData.speed
    /// </summary>
    public int speed;

    /// <summary>
    /// Names of two related cards, which Fetters matches against other cards' _name; they are
    /// names, not ids.
    /// </summary>
    public string fetters1;
    public string fetters2;

    /// <summary>
    /// unitStaticData.resistCriticalRate
    /// </summary>
    public int resistCritical;

    /// <summary>
    /// unitStaticData.hitRate
    /// </summary>
    public int hit;

    /// <summary>
    /// unitStaticData.evadeRate
    /// </summary>
    public int eva;

    /// <summary>
    /// unitStaticData.criticalRate
    /// </summary>
    public int critical;

    /// <summary>
    /// unitStaticData.pdef
    /// </summary>
    public int pdef;

    /// <summary>
    /// unitStaticData.mdef
    /// </summary>
    public int mdef;

    /// <summary>
    /// unitStaticData.attackSkillId
    /// </summary>
    public int attackSkill;

    /// <summary>
    /// unitStaticData.activeSkillId
    /// </summary>
    public int activeSkill;

    /// <summary>
    /// unitStaticData.mergeSkillId
    /// </summary>
    public int mergeSkill;

    /// <summary>
    /// unitStaticData.superSkillId
    /// </summary>
    public int superSkill;

    /// <summary>
    /// unitStaticData.activeSpiritSkillId
    /// </summary>
    public int activeSpiritSkill;

    public int activeSpiritSkill2;

    /// <summary>
    /// unitStaticData.passiveSpiritSkillId
    /// </summary>
    public int passiveSpiritSkill;

    public int passiveSpiritSkill2;

    /// <summary>
    /// unitStaticData.model
    /// </summary>
    public string model;

    /// <summary>
    /// unitStaticData.icon
    /// </summary>
    public string icon;
    /// <summary>
    /// 半身图
    /// </summary>
    public string halfBody;

    public int fighting
    {
        get
        {
            // Computed on every read in integer arithmetic, so the divisions truncate. For
            // example, quality 2, patk 100, matk 50, hp 900, level 3, mp 10, movement 4, speed 5,
            // eva 7, pdef 10, mdef 10, critical 5 and resistCritical 1 give
            // 800+150+300+120+50+600+150+3+6 = 2179.
            return (quality * 400 + patk + matk + hp / 3 + level * 40 + mp * 5 + movement * 150 + speed * 30 + eva / 2 + (pdef + mdef + critical + resistCritical) / 4);
        }
    }

    #region lx

    /// <summary>
    /// Returns the raw _name key without translation; this is also the value that GetCfgByName
    /// matches against.
    /// </summary>
    public string baseName
    {
        get
        {
            return _name;
        }
    }

    /// <summary>
    /// Localized display name, looked up through Language.text on every read.
    /// </summary>
    public string name
    {
        get
        {
            return Language.text(_name);
        }
    }

    public string stageName
    {
        get
        {
            // Builds the language key from the quality number; for example, quality 3 reads
            // CardQuality_3.
            return Language.text("CardQuality_" + quality);
        }
    }
    public string stageIcon
    {
        get
        {
            // Returns a sprite name rather than localized text, for example Advance_3 for quality
            // 3. stageIconBg below uses the same CardQuality_ prefix as the language key, but
            // returns it untranslated.
            return "Advance_" + quality;
        }
    }
    public string stageIconBg
    {
        get
        {
            return "CardQuality_" + quality;
        }
    }
    #endregion

    #region ICfg members

    /// <summary>
    /// CardBaseCfg does not declare ICfg itself, but CardCfg and MonsterCfg do, and they satisfy it
    /// with this id-based key and the empty Init.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }

    #endregion

    /// <summary>
    /// Cache for skillList, filled once on the first read; later edits to the skill fields are not
    /// reflected in it.
    /// </summary>
    private List<int> _skillList;
    /// <summary>
    /// 各种级别的技能，包含精灵
    /// </summary>
    public List<int> skillList
    {
        get
        {
            if (_skillList == null)
            {
                _skillList = new List<int>();
                // A skill id of 0 means no skill, so each zero field is skipped. The order is
                // attack, active, merge, super, then the two active and the two passive spirit
                // skills.
                if (attackSkill != 0)
                {
                    _skillList.Add(attackSkill);
                }
                if (activeSkill != 0)
                {
                    _skillList.Add(activeSkill);
                }
                if (mergeSkill != 0)
                {
                    _skillList.Add(mergeSkill);
                }
                if (superSkill != 0)
                {
                    _skillList.Add(superSkill);
                }
                if (activeSpiritSkill != 0)
                {
                    _skillList.Add(activeSpiritSkill);
                }
                if (activeSpiritSkill2 != 0)
                {
                    _skillList.Add(activeSpiritSkill2);
                }
                if (passiveSpiritSkill != 0)
                {
                    _skillList.Add(passiveSpiritSkill);
                }
                if (passiveSpiritSkill2 != 0)
                {
                    _skillList.Add(passiveSpiritSkill2);
                }
            }
            return _skillList;
        }
    }

    private List<int> _playSkillList;
    /// <summary>
    /// 卡上要显示的技能
    /// </summary>
    public List<int> playSkillList
    {
        get
        {
            if (_playSkillList == null)
            {
                // Only the four combat skills are shown on the card, so this list is skillList
                // without the spirit skills, in the same order.
                _playSkillList = new List<int>();
                if (attackSkill != 0)
                {
                    _playSkillList.Add(attackSkill);
                }
                if (activeSkill != 0)
                {
                    _playSkillList.Add(activeSkill);
                }
                if (mergeSkill != 0)
                {
                    _playSkillList.Add(mergeSkill);
                }
                if (superSkill != 0)
                {
                    _playSkillList.Add(superSkill);
                }
            }
            return _playSkillList;
        }
    }

    /// <summary>
    /// Filled on the first read and then kept, so it reflects the card rows present at that moment.
    /// </summary>
    private List<CardCfg> fetters;
    /// <summary>
    /// 此卡身边加过羁绊的卡
    /// </summary>
    public List<CardCfg> Fetters
    {
        get
        {
            if (fetters == null)
            {
                fetters = new List<CardCfg>();
                // Matches by raw name through CardCfgHelper.GetCfgByName. An unmatched name yields
                // null and is skipped, so the list holds zero to two cards.
                var fetter = CardCfgHelper.instance.GetCfgByName(fetters1);
                if (fetter != null)
                {
                    fetters.Add(fetter);
                }
                fetter = CardCfgHelper.instance.GetCfgByName(fetters2);
                if (fetter != null)
                {
                    fetters.Add(fetter);
                }
            }
            return fetters;
        }
    }
}

// 卡牌(CardCfg)
public class CardCfg : CardBaseCfg, ICfg
{
    /// <summary>
    /// Language key for the description; the description property translates it.
    /// </summary>
    public string _description;
    /// <summary>
    /// 模型底卡
    /// </summary>
    public string baseId;

    /// <summary>
    /// 卡牌类型	
    /// </summary>
    public ECardType type;

    /// <summary>
    /// unitStaticData.sex
    /// </summary>
    public ESex sex;


    /// <summary>
    /// 稀有度
    /// </summary>
    public int cardMinType;


    /// <summary>
    /// unitStaticData.nextId
    /// </summary>
    public int advanceTo;


    /// <summary>
    /// 升阶表
    /// </summary>
    public int suitId;

    public int super_evolution_id;

    //卡牌成长
    /// <summary>
    /// unitStaticData.talentHpPlus
    /// </summary>
    public int hpTalent;

    /// <summary>
    /// unitStaticData.talentMpPlus
    /// </summary>
    public int mpTalent;

    /// <summary>
    /// unitStaticData.talentPatkPlus
    /// </summary>
    public int patkTalent;

    /// <summary>
    /// unitStaticData.talentMatkPlus
    /// </summary>
    public int matkTalent;

    /// <summary>
    /// 卡牌碎片ID
    /// </summary>
    public List<int> pcs;

    /// <summary>
    /// 节点
    /// </summary>
    public List<int> occupation;

    /// <summary>
    /// 卡牌显示的契约符号
    /// </summary>
    public string QiYueIcon;

    #region lx

    private List<EquipCfg> canEquip;
    public List<EquipCfg> CanEquip
    {
        get
        {
            if (canEquip == null)
            {
                canEquip = new List<EquipCfg>();
                // occupation must be non-null here. Each id is resolved through
                // EquipCfgHelper.GetCfg and added in order, with duplicates kept.
                for (int i = 0, max = occupation.Count; i < max; i++)
                {
                    canEquip.Add(EquipCfgHelper.instance.GetCfg(occupation[i]));
                }
            }
            return canEquip;
        }
    }

    public string description
    {
        get
        {
            return Language.text(_description);
        }
    }

    public CardAdvanceCfg AdvanceCfg
    {
        // Resolved through CardAdvanceCfgHelper from suitId on every read; the result is not
        // cached.
        get { return CardAdvanceCfgHelper.instance.GetCfg(suitId); }
    }
    #endregion

    #region ICfg members

    public CardCfg()
    {
    }
    #endregion
}


public class CardCfgHelper : BaseCfgHelper<CardCfgHelper, CardCfg>
{
    /// <summary>
    /// Cache of the target cards of all fragment compound rows, built once by GetAllCfgByDebris.
    /// </summary>
    private List<CardCfg> AllDebrisCfg;//碎片的目标卡牌
    internal List<CardCfg> GetAllCfgByDebris()
    {
        if (AllDebrisCfg == null)
        {
            AllDebrisCfg = new List<CardCfg>();
            var allcfg = PcsCompoundCfgHelper.instance.GetAllCfg();
            for (int i = 0; i < allcfg.Count; i++)
            {
                // Adds one entry per PcsCompoundCfg row, in that table's order, so two rows naming
                // the same targetCard add that card twice.
                AllDebrisCfg.Add(GetCfg(allcfg[i].targetCard));
            }
        }
        return AllDebrisCfg;
    }

    /// <summary>
    /// 图鉴
    /// </summary>
    internal List<CardCfg> GetPokedexCfg(EUICareerType type)
    {

        // Only quality 10 cards appear in the pokedex. FindAll returns a fresh list on every call.
        if (type == EUICareerType.All)
            return cfgList.FindAll(a => a.quality == 10);
        // The UI career value is cast straight to ECareerType, so both enums must give each career
        // the same number.
        return cfgList.FindAll(a => a.quality == 10 && a.career == (ECareerType)type);
    }

    public CardCfg GetCfgByName(string cardName)
    {
        // Matches the raw _name key, not the localized name. Returns the first match, or null when
        // nothing matches.
        return cfgList.Find(a => a._name == cardName);
    }
}
