/*
 * Holds one collect-activity row whose Init parses the rewards and finishTarget strings into
 * ItemData lists; its helper's constructor calls AnalysisConfig with ConfigRule.CollectActivity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectActivityCfg : ICfg
{
    public int id; //收集Id:
    public int activityId; //活动Id
    public string name; //收集名称
    public string finishTarget;
    public string rewards; //奖励
    public int clientConditions; //客户端条件,1#内购礼包3元
    public List<ItemData> FinishTarget = new List<ItemData>();
    public List<ItemData> RewardItem = new List<ItemData>();

    public string Name
    {
        get { return Language.text(name); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // Each string is split on '|' into entries and each entry on '_' into two integers, so
        // "1001_5|1002_3" yields two items. Rewards are parsed first. A blank string or an entry
        // without '_' throws, the catch ends Init there, and items added before the failure stay
        // in the lists.
        try
        {
            string[] Items = rewards.Split('|');
            string[] finishTargets = finishTarget.Split('|');
            string[] tempStr;
            for (int i = 0; i < Items.Length; i++)
            {
                tempStr = Items[i].Split('_');
                RewardItem.Add(new ItemData(int.Parse(tempStr[0]), int.Parse(tempStr[1])));
            }

            string[] finishTargetInfo;
            for (int i = 0; i < finishTargets.Length; i++)
            {
                finishTargetInfo = finishTargets[i].Split('_');
                var data = new ItemData(int.Parse(finishTargetInfo[0]), int.Parse(finishTargetInfo[1]));
                FinishTarget.Add(data);
            }
        }
        catch (Exception e)
        {
        }
    }
}

public class CollectActivityCfgHelper : BaseCfgHelper<CollectActivityCfgHelper, CollectActivityCfg>
{
    public CollectActivityCfgHelper()
    {
        AnalysisConfig(ConfigRule.CollectActivity);
    }
}
