/*
 * Holds one team-dungeon row. Init turns its reward string into an ItemData list and its
 * enemy-group string into the MonsterCfg rows for each enemy entry.
 */
using System.Collections.Generic;
using System.Linq;

public class TeamCopyCfg : ICfg
{
    public int id; //Id
    public string fubenName; //副本名字
    public string Icon; //Icon：
    public int type; //类型:
    public List<int> openDay; //开放时间
    public string reward; //奖励:
    public List<ItemData> Reward;
    public int difficulty; //难度:
    public int openLv; //开放等级
    public int costCoupon; //消耗兑换券:
    public int mapId; //地图Id:
    public List<int> playerStart; //玩家出生坐标:
    public string enemyGroup1; //敌方出生坐标:
    public int dropId; //额外掉落
    public int capability; //战力

    public string FubenName
    {
        get { return Language.text(fubenName); }
    }

    public List<MonsterCfg> AllMonster { get; private set; }

    public string GetKey()
    {
        return id.ToString();
    }

    public List<DropOutCfg> dropCfg
    {
        // Queried from DropOutCfgHelper by dropId on every read, not cached.
        get { return DropOutCfgHelper.instance.GetByGroup(dropId); }
    }

    public void Init()
    {
        Reward = ItemDataUtil.ToItemList(reward);
        // enemyGroup1 is split on '|' and then ','. Each point's x is looked up in
        // MonsterCfgHelper, giving one AllMonster entry per point in the same order.
        var group = StringUtil.StringToPoint2(enemyGroup1, '|', ',');
        AllMonster = group.Select(a => MonsterCfgHelper.instance.GetCfg(a.x)).ToList();
    }
}
