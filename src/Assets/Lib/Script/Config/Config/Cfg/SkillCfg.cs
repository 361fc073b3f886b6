/*
 * Holds one skill row and derives from its raw fields what battle code asks about a skill: texts
 * from Language.text, damage kind, how targets are chosen, whether the action ends, counterattack
 * rules, and attack and explosion offsets. Range strings are parsed into Vector2 lists. The plain
 * lists are cached, and rotated copies are made per facing direction on demand. The effect row is
 * fetched from SkillEffectCfgHelper by fx on every access.
 */
using battle;
using UnityEngine;
using System.Collections.Generic;

/// <summary>技能配置</summary>
public class SkillCfg : ICfg
{
    public int id; //技能ID
    public string _name; //技能名称
    public string _description;
    public string _text;
    public string sound; //音效
    public ESkillType type; //类型
    public int attackType; //物攻内攻 是"1"固定的 内攻 多,  "2"固定的 吸血的
    public EUseCondition useCondition;//释放方式 0 仅普通攻击大招，25%怒气到达自动发动，1 主动发动，除物理攻击以外，都需要手动发动
    public int dont_end_action; //是否结束回合 1.不消耗行动
    public int cant_use_after_move; //移动后不能使用 1.不可以
    public int cant_counterattack; //是否可以反击 1.不可以
    public string distance; //可释放范围 攻击
    public string range; //实际作用范围 爆炸范围
    public int aoe; //AOE 0单体 1群体
    public int hitCorrect; //命中修正，释放士兵的命中为实际命中的万分比，此处为万分比修正
    public int costMp; //内力消耗
    public int costRage; //怒气消耗
    public ETargetType target; //目标类型
    public double skilljump; //释放技能跳跃到目标范围
    public int mpDamage; //内力伤害
    public int rageDamage; //怒气伤害
    public double maxHpRate; //最大生命值伤害
    public int atkPlus; //技能攻击力加成
    public int atkPlusTalent; //技能攻击力加成天赋
    public double atkFactor; //技能[攻击力]伤害系数
    public double spread; //溅射伤害系数
    public int statePlus; //增加状态效果
    public double prob; //状态效果概率
    public int statePlus2; //增加状态效果
    public double prob2; //状态效果概率
    public List<int> stateMinus1; //每回合消耗 不要了 去掉了
    public int fx; //动画
    public string icon; //图标
    public ESkillUpgradeType upgradeType; //升级不增加技能威力属性 不要了
    public int evolve; // 进化不增加威力 不要了
    public ItemData evolveConsume; //进化消耗 不要了
    /// <summary>
    /// Parsed from distance and range on first access and then reused; the same list instance is
    /// returned each time, so edits a caller makes to it persist.
    /// </summary>
    List<Vector2> _attackRangeList;
    List<Vector2> _explodeRangeList;

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get
        {
            // Chooses the format arguments. With atkFactor 0 or 1, only |atkPlusTalent| is passed;
            // otherwise |atkFactor| comes first, then |atkPlusTalent|. For atkFactor -1.5 and
            // atkPlusTalent -20 the text gets 1.5 and 20.
            if (atkFactor == 0 || atkFactor == 1)
                return Language.text(_description, Mathf.Abs(atkPlusTalent));
            return Language.text(_description, Mathf.Abs((float) atkFactor), Mathf.Abs(atkPlusTalent));
        }
    }

    public string speak
    {
        get { return Language.text(_text); }
    }

    /// <summary>是否是技能伤害技能</summary>
    public bool isDamageSkill
    {
        get
        {
            // Active, Attack, Merge and Super count as damage skills; every other type does not.
            return type == ESkillType.Active || type == ESkillType.Attack ||
                   type == ESkillType.Merge || type == ESkillType.Super;
        }
    }
    
    public EUseCondition skillReleaseType
    {
        get { return useCondition; }
    }

    /// <summary>技能伤害类型 10001:退 10002:化 10003:攻</summary>
    public EHarmType harmType
    {
        // A plain cast, so any attackType that is not one of those values makes isPamg, isMamg and
        // isCamg all false.
        get { return (EHarmType) attackType; }
    }

    public bool isPamg
    {
        get { return harmType == EHarmType.Pamg; }
    }

    public bool isMamg
    {
        get { return harmType == EHarmType.Mamg; }
    }

    public bool isCamg
    {
        get { return harmType == EHarmType.Camg; }
    }

    /// <summary>获取目标类型</summary>
    public ETargetType targetType
    {
        get { return target; }
    }

    public bool isNeedSelectTarget
    {
        get { return targetType == ETargetType.None || targetType == ETargetType.OurSingle; }
    }

    /// <summary>目标群需要选择</summary>
    public bool isNeedSelectGrid
    {
        get
        {
            return targetType == ETargetType.EnemySeveral || targetType == ETargetType.OurSeveral ||
                   targetType == ETargetType.OurAndEnemy;
        }
    }

    /// <summary>目标群不需要选择</summary>
    public bool isNotNeedSelect
    {
        get
        {
            return targetType == ETargetType.EnemyAll || targetType == ETargetType.OurAll ||
                   targetType == ETargetType.AllRandom || targetType == ETargetType.Self;
        }
    }

    public bool targetIsEnemy
    {
        get { return HBattleAttackTargetUtil.GetTargetIsEnemy(targetType); }
    }

    /// <summary>是否结束行动</summary>
    public bool endAction
    {
        // Only dont_end_action 0 gives true; any other value gives false.
        get { return dont_end_action == 0; }
    }

    public bool canUseAfterMove
    {
        get { return cant_use_after_move == 0; }
    }

    public bool canCounterattack
    {
        // Both must hold: the row allows it (cant_counterattack is 0) and the global
        // WorldRule.battler_counter_attack_one_target flag is off.
        get { return cant_counterattack == 0 && !WorldRule.battler_counter_attack_one_target; }
    }

    public List<Vector2> GetDirectionByExplodeRangeList(EDirection direction)
    {
        // Reparses range into a fresh list on every call instead of using the cached
        // explodeRangeList, so rotating here never changes the shared list.
        List<Vector2> rangeList = new List<Vector2>(StringUtil.StringToVector2(range, '|', ','));
        for (int i = 0; i < rangeList.Count; i++)
        {
            Vector2 vector2 = rangeList[i];
            // Rotates each offset for the facing: Up keeps (x,y), Right gives (y,-x), Down gives
            // (-x,-y) and Left gives (-y,x). So (0,1) becomes (1,0), (0,-1) or (-1,0). Any other
            // direction leaves the offsets as parsed. Vector2 is a struct, so each changed copy is
            // written back to rangeList[i].
            switch (direction)
            {
                case EDirection.Up:
                    break;

                case EDirection.Right:
                    float x = vector2.x;
                    vector2.x = vector2.y;
                    vector2.y = -x;
                    rangeList[i] = vector2;
                    break;

                case EDirection.Down:
                    vector2.x = -vector2.x;
                    vector2.y = -vector2.y;
                    rangeList[i] = vector2;
                    break;

                case EDirection.Left:
                    // Reuses the x declared in the Right case, because all sections of a C# switch
                    // share one scope.
                    x = vector2.x;
                    vector2.x = -vector2.y;
                    vector2.y = x;
                    rangeList[i] = vector2;
                    break;
            }
        }

        return rangeList;
    }

    public List<Vector2> attackRangeList
    {
        get
        {
            if (_attackRangeList == null)
                _attackRangeList = StringUtil.StringToVector2(distance, '|', ',');

            return _attackRangeList;
        }
    }

    public List<Vector2> explodeRangeList
    {
        get
        {
            if (_explodeRangeList == null)
                _explodeRangeList = StringUtil.StringToVector2(range, '|', ',');

            return _explodeRangeList;
        }
    }

    /// <summary>是否群体伤害</summary>
    public bool isAoe
    {
        get { return aoe == 1; }
    }

    /// <summary>是否飞行(发射子弹)</summary>
    public bool isFly
    {
        // Goes through cfgEffect, so it looks up the effect row by fx on every access and needs
        // that row to exist.
        get { return cfgEffect.fly == 1; }
    }

    /// <summary>技能特效</summary>
    public SkillEffectCfg cfgEffect
    {
        get { return SkillEffectCfgHelper.instance.GetCfg(fx); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
