/*
 * Holds one seven-day activity row whose Init turns the rewards string into RewardItem; its
 * helper's constructor calls AnalysisConfig with ConfigRule.SevenDayActivity.
 */
using System;
using System.Collections.Generic;

public class SevenDayActivityCfg : ICfg
{
    public int id; //ID
    public int activityId; //活动Id
    public string name; //名称
    public string rewards; //奖励
    public string clientConditions; //客户端条件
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
        // Entries are separated by '|' and each is split on '_' into two integers. A null or
        // malformed rewards string throws, and the catch leaves RewardItem with what was added
        // before the failure.
        try
        {
            string[] Items = rewards.Split('|');
            string[] tempStr;
            for (int i = 0; i < Items.Length; i++)
            {
                tempStr = Items[i].Split('_');
                RewardItem.Add(new ItemData(int.Parse(tempStr[0]), int.Parse(tempStr[1])));
            }
        }
        catch (Exception e)
        {
        }
    }
}

public class SevenDayActivityCfgHelper : BaseCfgHelper<SevenDayActivityCfgHelper, SevenDayActivityCfg>
{
    public SevenDayActivityCfgHelper()
    {
        AnalysisConfig(ConfigRule.SevenDayActivity);
    }
}
