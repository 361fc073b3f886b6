/*
 * Holds one buff's configuration row and, through BuffCfgHelper, answers whether a map attribute's
 * buff favors or hinders a given element. The helper looks up the row keyed by the attribute's
 * integer value and reads that row's element pairs. GetElementAddition parses these pairs once and
 * caches them.
 */
using battle;
using UnityEngine;
using System.Collections.Generic;

public class BuffCfg : ICfg
{
    public int id;
    public string _name; //Buff名称
    public string _description;
    public double maxHpRate; //增加最大生命值(万分比)
    public int maxHp; //额外增加最大生命值
    public int revertHp; //每回合恢复生命/中毒
    public double curHpRate; //增加当前最大生命值(万分比)
    public double maxMpRate; //增加最大内力值(万分比)
    public int maxMp; //额外增加最大内力值
    public double revertMpRate; //回合结束时恢复内力值(万分比)
    public int revertMp; //回合结束时恢复内力值
    public int revertRage; //回合结束时恢复怒气值(万分比)
    public double patkRate; //修正增加战士物攻(万分比)
    public int patk; //额外增加战士物攻值
    public double matkRate; //修正增加战士内功值(万分比)
    public int matk; //额外增加战士内功值
    public double suckBloodRate; //物理伤害吸血
    public int hit; //命中修正
    public int eva; //闪避修正
    public int critical; //暴击修正
    public int resistCritical; //抗暴修正
    public int pdef; //物理防御修正
    public int mdef; //法术防御修正
    public int movement; //额外增加的移动力修正
    public int jump; //实际行动跳跃次数修正
    public int damageAbsorb; //伤害吸收
    public double pDamageReduction; //物理伤害减免万分比
    public double mDamageReduction; //法术伤害减免万分比
    public string restriction; //限制
    public int takeEffect; // 伤害 0前1后
    public int holdRound; //持续回合
    public EBuffRelease releaseCondition; //释放条件
    public string fx; //特效
    public string icon; //显示图标
    public EBuffStateType stateType; // buff类型 增益 减益
    public int buffType; //buff效果 属性改变
    public string changAttribute; //改变属性

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    /// <summary>是否攻击前</summary>
    public bool isAtkBefore
    {
        // Only takeEffect 0 counts as before the attack; 1 and any other value give false.
        get { return takeEffect == 0; }
    }

    /// <summary>
    /// GetElementAddition fills this from changAttribute on first call and then reuses it, so later
    /// changes to changAttribute are not seen.
    /// </summary>
    List<Vector2> _elementAddition;

    public List<Vector2> GetElementAddition()
    {
        if (_elementAddition == null)
        {
            _elementAddition = StringUtil.StringToVector2(changAttribute, '|', ',');
        }

        return _elementAddition;
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // A null restriction becomes an empty string, so later reads never see null; an empty one
        // is left as it is.
        if (string.IsNullOrEmpty(restriction))
        {
            restriction = string.Empty;
        }
    }
}

public class BuffCfgHelper : BaseCfgHelper<BuffCfgHelper, BuffCfg>
{
    public BuffCfgHelper(){}

    /// <summary>
    /// Gives None when no row exists for the attribute or no pair's x matches the element. Every
    /// pair is checked and the last match decides: y above zero gives BUFF, zero or below gives
    /// DeBUFF. For example, pairs (1,500) then (1,-300) give DeBUFF for element 1.
    /// </summary>
    public EBeneficialState IsBeneficial(EMapAttribute attribute, EElementType element)
    {
        BuffCfg cfg = GetCfg((int)attribute);
        if (cfg == null)
        {
            return EBeneficialState.None;
        }
        
        List<Vector2> elementAddition = cfg.GetElementAddition();
        EBeneficialState state = EBeneficialState.None;
        elementAddition.ForEach(vec =>
        {
            if ((int)vec.x == (int)element)
            {
                state = vec.y > 0 ? EBeneficialState.BUFF : EBeneficialState.DeBUFF;
            }
        });

        return state;
    }
}
