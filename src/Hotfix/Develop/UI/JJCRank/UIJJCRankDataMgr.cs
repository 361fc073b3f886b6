/*
 * Holds the latest rank-arena server replies and turns each into UI messages. The reception
 * handler passes parsed replies to the setters here, which store them in shared fields and then
 * post refresh or open-view messages. Panels and list rows read those fields afterwards, so
 * JJCRankInfo must have arrived before battle-count updates, record sharing or row display touch
 * it.
 */
using System;
using UIFramework;

public class UIJJCRankDataMgr : PureSingleton<UIJJCRankDataMgr>, IDispose
{
	internal UIJJCRankNetVo.RankArenaInfoSvo JJCRankInfo;

    internal UIJJCRankNetVo.GetRoleInfoSVo RoleInfo;

    internal UIJJCRankNetVo.GetRewardSVo RewardInfo;

    internal UIJJCRankNetVo.GetArenaRankSVo rankSvo;

    /// <summary>
    /// When set, the next arena info reply opens the ranking panel instead of refreshing it, and
    /// the flag is cleared so later replies only refresh.
    /// </summary>
    internal bool isOpenJJCRank = false;

    internal bool isOnJJCRank = false;

    

    public UIJJCRankDataMgr()
    {
        battle.HBattleDataMgr.instance.mgrList.Add(this);
        DisposeDataMgr.instance.Add(this);
    }

    public void SetJJCRankInfoVo(UIJJCRankNetVo.RankArenaInfoSvo vo)
    {
        // Orders opponents by ascending rank: for ranks 3 and 1 the comparer returns 2, so rank 1
        // comes first.
        vo.roleList.Sort
        (
            (a, b) => { return a.rank - b.rank; }
        );
        // Orders battle records newest first by comparing b against a.
        vo.records.Sort
        (
            (a, b) => { return (int)(b.time - a.time); }
        );
        JJCRankInfo = vo;
        if (isOpenJJCRank)
        {
            isOpenJJCRank = false;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCRanking);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Refresh_JJCRanking);
        }
        
    }

    public void GetRoleInfo(UIJJCRankNetVo.GetRoleInfoSVo vo)
    {
        RoleInfo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.FriendInfo, new PanelData(vo.infoVo));
    }

    public void GetReward(UIJJCRankNetVo.GetRewardSVo vo)
    {
        RewardInfo = vo;
        MessageCenter.PostMessage(EMessage.JJC_Recode_Reward);
    }

    public void BuyBattleCounts(UIJJCRankNetVo.BuyBattleCountsSVo vo)
    {
        JJCRankInfo.restBattleCount = vo.currBattleCounts;
        JJCRankInfo.buyCounts = vo.currBuyCounts;
        MessageCenter.PostMessage(EMessage.Refresh_Rank_FightTimes);
    }

    internal void ChangeBattleFieldState(string videoId)
    {
        // Matches the video id by exact string comparison; the share message is posted even when
        // no record matches.
        UIJJCRankNetVo.RankArenaRecordVo vo = JJCRankInfo.records.Find(a => { return a.videoId.CompareTo(videoId) == 0; });
        if (vo != null)
        {
            vo.isShare = true;
        }
        MessageCenter.PostMessage(EMessage.JJC_ShareBattle, videoId);
    }

    void IDispose.Dispose()
    {
        
    }

    internal void SetRankingRank(UIJJCRankNetVo.GetArenaRankSVo rankSvo)
    {
        this.rankSvo = rankSvo;
        PureSingleton<OpenViewMgr>.instance.OpenView(EPanelID.JJCRank);
        MessageCenter.PostMessage(EMessage.Rank_Get_RankingRank);
    }
}
