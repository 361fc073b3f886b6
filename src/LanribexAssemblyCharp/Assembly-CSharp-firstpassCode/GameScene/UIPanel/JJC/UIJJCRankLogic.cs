/// <summary>
/// Controller for the arena rank panel: while the panel listens, dan rank data calls
/// RankGroup.Change(1) and ranking data calls Change(0).
/// </summary>
public class UIJJCRankLogic : UIBaseLogic<UIJJCRankPanel>
{
	protected override void InitPanel()
	{
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage( EMessage.Rank_Get_DanRankInfo , OnGetDanRank );
			MessageCenter.AddMessage( EMessage.Rank_Get_RankingRank , OnGetRankingRank );
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage( EMessage.Rank_Get_DanRankInfo , OnGetDanRank );
			MessageCenter.RemoveMessage( EMessage.Rank_Get_RankingRank , OnGetRankingRank );
		};
	}
	void OnGetDanRank()
	{
		panel.RankGroup.Change( 1 );
	}
	void OnGetRankingRank()
	{
		panel.RankGroup.Change( 0 );
	}
}
