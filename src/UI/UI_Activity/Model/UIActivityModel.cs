/*
 * Singleton store for activity state, written by UIActivityReception and read by the activity
 * panels. The time-limited treasure part keeps score, rank, ranking list and claimed reward ids,
 * and posts Activity_LimitTimeTreasure from both setters. The random discount part keeps the
 * current activity id, the remaining time and an open flag, whose setter posts
 * Activity_OnRandomStateChange on every write. SetRandomActivity also schedules a one-shot timer
 * that closes the discount when its time runs out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 给予模型层定义的数据结构
/// </summary>
public class UIActivityDataMgr : PureSingleton<UIActivityDataMgr>
{
    /// <summary>
    /// Both SetLimitTimeData overloads replace this list as a whole rather than merging into it.
    /// </summary>
    public List<UIActivityScoreRankVo> rands = new List<UIActivityScoreRankVo>();               // 积分排行数据

    public int myScore = 0;                                         // 自己的分数
    public int myRank = 0;                                          // 自己的排名
    public bool isGetRankReward;                                    // 是否领取排行奖励

    public List<int> getedScoreRewards = new List<int>();            // 玩家已经领取的积分奖励ID集合

    /// <summary>
    /// Keeps the last full reply. The short SetLimitTimeData overload does not update it.
    /// </summary>
    public UIActivityNetVo.LimitTimeActivitySVo limitTimeActivityVo;

    #region 随机折扣活动
    public UIActivityNetVo.RandomActivityInfoSvo randomActivityInfo;
    public int currRandomActivityId;
    public long remainingTime;
    public bool isGetReward;             // 领取折扣大奖与否

    private bool randomActivityOpen;     // 随机折扣是否开启
    /// <summary>
    /// The setter posts even when the value does not change, so SetRandomActivity can post twice in
    /// one call.
    /// </summary>
    public bool RandomActivityOpen
    {
        get
        {
            return randomActivityOpen;
        }

        set
        {
            randomActivityOpen = value;
            MessageCenter.PostMessage(EMessage.Activity_OnRandomStateChange);
        }
    }
    #endregion

    // 设置寻访活动数据
    internal void SetLimitTimeData(UIActivityNetVo.LimitTimeActivitySVo limitTimeActivity)
    {
        myScore = limitTimeActivity.myScore;
        myRank = limitTimeActivity.myRank;                       // 没有排行则服务器默认返回-1
        rands = limitTimeActivity.rands;
        isGetRankReward = limitTimeActivity.isGetRankReward;
        // Takes the list from the reply as it is. OnGetScoreReward later adds ids to this same
        // list.
        getedScoreRewards = limitTimeActivity.getedScoreRewards;

        limitTimeActivityVo = limitTimeActivity;
        MessageCenter.PostMessage(EMessage.Activity_LimitTimeTreasure);
    }

    internal void OnGetScoreReward(int id)
    {
        // There is no duplicate check. A repeated id is added again, which the Contains checks in
        // the score rows still treat as one claimed reward.
        getedScoreRewards.Add(id);
        MessageCenter.PostMessage(EMessage.Activity_GetScoreReward, id);
    }

    // 设置寻访活动数据
    internal void SetLimitTimeData(int rank, int score, List<UIActivityScoreRankVo> rands)
    {
        // The short overload leaves isGetRankReward, the claimed list and limitTimeActivityVo as
        // they were.
        this.rands = rands;
        myScore = score;
        myRank = rank;
        MessageCenter.PostMessage(EMessage.Activity_LimitTimeTreasure);
    }

    internal void SetRandomActivity(UIActivityNetVo.RandomActivityInfoSvo data)
    {
        randomActivityInfo = data;

        currRandomActivityId = data.currRandomActivityId;
        remainingTime = data.remainingTime;
        isGetReward = data.isGetReward;
        RandomActivityOpen = data.randomActivityOpen;

        // Once the grand reward is claimed, the discount panel is hidden and the activity closed,
        // whatever open flag the server sent. Since the flag was already written just above, two
        // state-change messages are posted.
        if (data.isGetReward) 
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.DiscountActivity);
            RandomActivityOpen = false;
        }
        else
        {
            if (RandomActivityOpen)
            {
                // Scheduled only while the activity is open and the reward unclaimed. The delay is
                // remainingTime minus TimerManager.serviceTime, cast to int; for example, 5000 and
                // 2000 give 3000.
                TimerManager.instance.DoOnce((int)(data.remainingTime - TimerManager.serviceTime), () =>
                {
                    RandomActivityOpen = false;
                }, false);
            }
        }
    }
}
