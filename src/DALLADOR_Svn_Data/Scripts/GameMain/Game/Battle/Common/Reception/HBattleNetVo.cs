/*
 * Data objects received during battle: setup with both groups, turn hand-offs, moves, attacks with
 * per-target damage, wave changes, taunts, experience gains and the various battle-end results.
 * Most hold plain fields only. A few add lookups that resolve ids through config helpers or the
 * actor manager at the moment they are called, so their result depends on the config and actors
 * loaded at that time. Lists start out empty when an object is constructed, so code that builds
 * one directly needn't null-check them.
 */
using System.Collections.Generic;

namespace battle
{
    public class BattleSkillVo
    {
        public int id;
        public int level;
    }

    /// <summary>
    /// 战斗卡牌
    /// </summary>
    public class BattleCardVo
    {
        public long cardId;
        public int baseCardId;
        public int groupId;
        public int x;
        public int y;
        public int d;
        public int hp;
        public int mp;
        public int rage;
        public int maxHp;
        public int maxMp;
        public int level;
        /// <summary>
        /// Defaults to empty rather than null, so string use is fine on objects built without an
        /// alias.
        /// </summary>
        public string alias = string.Empty;
        public bool isBoss;
        public bool isMoved;
        public EConfigSource configSource;
        public List<int> buffList = new List<int>();
        public List<int> usedSkills = new List<int>();
        public int speed;
        public int movement;
        public float jump;
        public int fight;
        public BattleSkillVo attackSkill;
        public BattleSkillVo activeSkill;
        public BattleSkillVo superSkill;
        public BattleSkillVo mergeSkill;
        public BattleSkillVo activeSpiritSkill;
        public BattleSkillVo activeSpiritSkill2;
        public BattleSkillVo passiveSpiritSkill;
        public BattleSkillVo passiveSpiritSkill2;

        public bool IsCard()
        {
            // True only for the Card config source.
            return configSource == EConfigSource.Card;
        }

        public CardCfg CardCfg()
        {
            // Looks up baseCardId whatever configSource holds, and does so on every call without
            // caching.
            return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(baseCardId);
        }

        public static BattleCardVo CreateBattleCardVo(long cardId, int baseCardId, int x, int y, int d, string alias)
        {
            // Fills only the ids, x, y, d and alias; stats, skills and flags keep their defaults,
            // e.g. hp 0, isBoss false and empty buff and skill lists.
            return new BattleCardVo() { cardId = cardId, baseCardId = baseCardId, x = x, y = y, d = d, alias = alias };
        }
    }

    public class BattleWageCardVo
    {
        public List<BattleCardVo> cardSVos = new List<BattleCardVo>();
    }

    public class BattleGroupSVo
    {
        public int groupId;
        public string name;
        public string icon;
        public int totalSpeed;
        /// <summary>
        /// Cards nest two levels deep: the group holds BattleWageCardVo entries, and each of those
        /// holds BattleCardVo entries.
        /// </summary>
        public List<BattleWageCardVo> cardSVos = new List<BattleWageCardVo>();
    }

    public class BattleInitPushSVo
    {
        public BattleGroupSVo ourarmy;
        public BattleGroupSVo enemy;
        public EBattleType battleType;
        public bool reconnection;
        public int levelId;
        public int currWave;
        public int currRound;
        public int offensiveGroupId;
        public long offensiveCardId;
        public long roundEndTime;
        public int battleSceneId;
        public int weatherId;

        public MapCfg mapCfg
        {
            // Resolved from battleSceneId on each read, so changing the id changes mapCfg with no
            // other step.
            get { return MapCfgHelper.instance.GetCfg(battleSceneId); }
        }

        public WeatherCfg weatherCfg
        {
            // Resolved from weatherId on each read, in the same way as mapCfg.
            get { return WeatherCfgHelper.instance.GetCfg(weatherId); }
        }
    }

    public class StartBattleSVo
    {
        public int offensiveGroupId;
        public long offensiveCardId;
        public long roundEndTime;
        public int currRound;
    }

    /// <summary>
    /// These responses add no fields to CommonResult.
    /// </summary>
    public class EnterBattleSceneSVo : CommonResult { }
    public class CardMoveSVo : CommonResult { }
    public class UseSkillSVo : CommonResult { }
    public class SendExpressionSVo : CommonResult { }
    public class SurrenderSVo : CommonResult { }

    /// <summary>
    /// 一次伤害（攻击方为技能消耗后的状态）
    /// </summary>
    public class DamageVo
    {
        public int groupId;
        public long cardId;
        public int skillId;
        public int dhp;
        public bool crit;
        public bool eva;
        public int Absorbamage;
        public EElementRestrainType restrainType;
        public int maxHp;
        public int maxMp;
        public int mp;
        public int rage;
        public List<int> buffList = new List<int>();

        public HBattleActor Actor()
        {
            // Resolves the actor by both groupId and cardId when called, so the result follows the
            // actor manager's current state.
            return HBattleActorMgr.instance.GetActor(groupId, cardId);
        }

        public SkillCfg SkillCfg()
        {
            // Reads skill config by skillId on every call.
            return SkillCfgHelper.instance.GetCfg(skillId);
        }
    }

    public class SingleAttackSVo
    {
        /// <summary>
        /// One attacker entry pairs with one damage entry per hit target in defenDamageVos.
        /// </summary>
        public DamageVo attackDamgeVo;
        public List<DamageVo> defenDamageVos = new List<DamageVo>();
    }

    public class CardAttackPushSVo
    {
        /// <summary>
        /// Several entries let one push describe attacks by more than one card; mainAttackCardId
        /// names one card id among them.
        /// </summary>
        public List<SingleAttackSVo> attackSVolist = new List<SingleAttackSVo>();
        public long mainAttackCardId;
        public ESkillType attackSkillType;
    }

    public class CardMovePushSVo
    {
        public List<Point2> paths = new List<Point2>();
        public bool isMove;
    }

    public class CardRoundPushSVo
    {
        public int offensiveGroupId;
        public long offensiveCardId;
    }

    public class SwitchSellGroupPushSVo
    {
        public int offensiveGroupId;
        public long offensiveCardId;
        public long roundEndTime;
        public int currRound;
        /// <summary>
        /// Full card snapshots for both sides arrive together with the new offensive group, card,
        /// round and end time.
        /// </summary>
        public List<BattleCardVo> ourarmyCards = new List<BattleCardVo>();
        public List<BattleCardVo> enemyCards = new List<BattleCardVo>();
    }

    public class PushIsAuto
    {
        public bool isAuto;
    }

    public class PushChangeWaveSVo
    {
        public int wave;
    }

    public class PushTauntSVo
    {
        public int groupId;
        public string icon;
        public int expressionId;
    }

    public class AddCardExpVo
    {
        public CardVo cardVo;
        public int exp;
        public bool isAddLevel;
    }

    public class NormalBattleEndSVo
    {
        public int winnerGroup;
        public EBattleType battleType;
        public bool isSweep;
        /// <summary>
        /// One entry per card that gained experience, with isAddLevel marking a level gain.
        /// </summary>
        public List<AddCardExpVo> cardList = new List<AddCardExpVo>();
        public RewardResultVo myReward;
    }

    public class BattleEndSVo
    {
        public int winnerGroup;
        public bool isDraw;
        public int arenaDan;
        public int arenaScore;
        public RewardResultVo myReward;
    }

    public class FriendPkBattleEndSVo
    {
        public int winnerGroup;
        public bool isDraw;
    }

    public class BossBattleEndSVo
    {
        public EBattleType battleType;
        public int bossId;
        public int myDamage;
        public string lastKillName;
    }

    public class ReplayBattleSVo : CommonResult
    {
        public List<int> actionTypes = new List<int>();
        /// <summary>
        /// Both lists start empty and are filled separately; nothing here ties their lengths
        /// together.
        /// </summary>
        public List<string> actionVideos = new List<string>();
    }
}
