/*
 * Defines guild boss rows and a helper that loads them and finds a boss by level and type. Init
 * converts both reward strings into ItemData lists through StringToPoint2. monster, name and
 * description are resolved on every read rather than stored.
 */
using System.Collections.Generic;
using System.Linq;


public class UnionBossCfg : ICfg
{
    public int id;
    public int bossLevel;
    public int bossType;
    public int needHonor;
    public int bossHp;
    public int monsterId;
    public int FightForce;
    public string icon;
    public string _name;
    public string _description;
    public string DropItems;
    public List<ItemData> DropItemList;
    public string lastKillerReward;
    public List<ItemData> KillReward;

    public MonsterCfg monster
    {
        get { return MonsterCfgHelper.instance.GetCfg(monsterId); }
    }

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        List<Point2> points = StringUtil.StringToPoint2(lastKillerReward, '|', '_');
        // Each point's x and y become the two ItemData arguments, and the same conversion is then
        // applied to DropItems.
        KillReward = points.Select(a=> new ItemData(a.x, a.y)).ToList();
        points = StringUtil.StringToPoint2(DropItems, '|', '_');
        DropItemList = points.Select(a => new ItemData(a.x, a.y)).ToList();
    }
}

public class UnionBossCfgHelper : BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>
{

    public UnionBossCfgHelper()
    {
        AnalysisConfig(ConfigRule.GuildBossCfg);
    }

    public UnionBossCfg GetCfg(int level,int type)
    {
       // Returns the first row that matches both level and type, or null.
       return cfgList.Find(a => ( a.bossLevel == level && a.bossType == type));
    }
}
