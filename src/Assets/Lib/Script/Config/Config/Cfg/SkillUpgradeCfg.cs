/// <summary>
/// Holds one skill-upgrade row keyed by id: a gold cost and stat values. Each base value has a
/// Talent-suffixed partner, such as hp with hpTalent; for mdef the partner is mdefPlusTalent. There
/// is no derived logic, and Init does nothing.
/// </summary>
public class SkillUpgradeCfg : ICfg
{
    public int id;
    public int gold;
    public int goldTalent;
    public double hpRate;
    public double hpRateTalent;
    public int hp;
    public int hpTalent;
    public double atkRate;
    public double atkRateTalent;
    public int atk;
    public int atkTalent;
    public int mp;
    public int mpTalent; //技能效果提升
    public int hit;
    public int hitTalent;
    public int eva;
    public int evaTalent;
    public int critical;
    public int criticalTalent;
    public int resistCritical;
    public int resistCriticalTalent;
    public int pdef;
    public int pdefTalent;
    public int mdef;
    public int mdefPlusTalent;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
