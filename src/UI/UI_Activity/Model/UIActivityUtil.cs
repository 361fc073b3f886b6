/*
 * Text helpers for the activity panels that build localized titles for rank-reward tiers, ranking
 * rows and score rewards.
 */
using LitJson;
using UnityEngine;


public class UIActivityUtil
{
    /// <summary>
    /// 获取排名奖励的标题
    /// </summary>
    public static string GetRankRewardTitle(int lastRank, int rank)
    {
        // lastRank is the previous tier's last rank, so adding one gives this tier's first rank.
        // For example, (0, 1) gives the single rank 1, and (3, 10) gives 4-10.
        ++lastRank;
        if (lastRank == rank)
        {
            return Language.text("ui_activity_RankRewardTitle", rank);
        }
        else
        {
            return Language.text("ui_activity_RankRewardTitle", string.Format("{0}-{1}", lastRank, rank));
        }
    }

    internal static string GetScoreRankTitle(int rank, string name)
    {
        string text = Language.text("ui_activity_RankTitle", rank, name);
        switch (rank)
        {
            // The top three ranks get a WorldRule colour string in front of the title; other ranks
            // get plain text.
            case 1:
                return WorldRule.activity_scoreRank_FirstColor + text;
            case 2:
                return WorldRule.activity_scoreRank_SecondColor + text;
            case 3:
                return WorldRule.activity_scoreRank_ThirdColor + text;
            default:
                return text;
        }
    }

    internal static string GetScoreRewardTilte(int score)
    {
        return Language.text("ui_activity_ScoreRewardTitle", score);
    }

}
