/*
 * Parses each battle reward row's reward text into the rewardId list during Init. The helper calls
 * AnalysisConfig with the BattleReward rule when it is constructed.
 */
using System;
using System.Collections.Generic;

public class BattleRewardCfg : ICfg
{

    public int id;
    /// <summary>
    /// 下标
    /// </summary>
    public string reward;
    /// <summary>
    /// 对应RewardCfg 的ID
    /// </summary>
    public List<int> rewardId;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        rewardId = new List<int>();
        // The text is split on '_', so "3_7_12" gives [3, 7, 12]. An empty or non-numeric piece
        // makes int.Parse throw.
        string[] strArr = reward.Split('_');
        int length = strArr.Length;
        for (int i = 0; i < length; i++)
        {
            rewardId.Add(int.Parse(strArr[i]));
        }
    }
}

public class BattleRewardCfgHelper : BaseCfgHelper<BattleRewardCfgHelper, BattleRewardCfg>
{
    public BattleRewardCfgHelper() 
    {
        AnalysisConfig(ConfigRule.BattleReward);
    }
}
