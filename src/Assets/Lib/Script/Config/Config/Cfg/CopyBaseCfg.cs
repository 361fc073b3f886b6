/*
 * Stage config shared by main and branch stages and keyed by id. The underscore-prefixed text
 * fields hold language keys that Language.text turns into display text on every read. The reward
 * id is looked up in the reward table each time rewardCfg is read.
 */
using System.Collections.Generic;
using UnityEngine;

//副本关卡(主线、支线共有)
public class CopyBaseCfg : ICfg
{
    public int id;
    public int mapId;
    public int step;
    public int chapter;
    public int section;
    public string _chapterName;
    public string _sectionName;
    public string _description;
    public int difficulty;
    public Vector2 enterPoint;
    public int needTicket;
    public int reward;
    public string enemyGroup1;

    public string chapterName
    {
        get { return Language.text(_chapterName); }
    }

    public string sectionName
    {
        get { return Language.text(_sectionName); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public RewardCfg rewardCfg
    {
        get { return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(reward); }
    }

    public List<Point2> GetEnemyGroup1()
    {
        // Passes '|' and ',' as the two separators to StringUtil.StringToPoint2.
        return StringUtil.StringToPoint2(enemyGroup1, '|', ',');
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
