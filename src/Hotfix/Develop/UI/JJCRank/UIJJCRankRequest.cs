/// <summary>
/// Builds and sends rank-arena requests to the server. Each method first shows the waiting overlay,
/// then sends a command on the RANK_ARENA module with an optional request object. Replies come back
/// through UIJJCRankReception, which hides the overlay and routes the data.
/// </summary>
public class UIJJCRankRequest
{
	//请求接口
	public static void GetRankArenaInfo()  
	{
        UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.RANK_ARENA,(int)EJJCRankCmd.GET_RANKARENAINFO,null);
	}

    public static void GetRoleInfo(long id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.GetRoleInfoCVo cVo = new UIJJCRankNetVo.GetRoleInfoCVo();
        cVo.playerId = id;

        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_ROLE_INFO, cVo);
    }

    /// <summary>
    /// Sends the target's rank together with its player id; the reply only carries a result, and on
    /// success the reception enters the battle scene.
    /// </summary>
    public static void Fight(int rank,long id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.FightRoleCVo cVo = new UIJJCRankNetVo.FightRoleCVo();
        cVo.rank = rank;
        cVo.playerId = id;

        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.FIGHT, cVo);
    }

    public static void ArenaSweep(int rank, long id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.ArenaSweepCVo cVo = new UIJJCRankNetVo.ArenaSweepCVo();
        cVo.rank = rank;
        cVo.playerId = id;

        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.SWEEP, cVo);
    }
    public static void GetReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_REWARD);
    }

    public static void BuyBattleCounts()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.BUY_BATTLE_COUNTS);
    }

    public static void GetRankingRank()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_ARENA_RANK);
    }

    /// <summary>
    /// Only this request passes true as the last argument; the reception later parses the request
    /// JSON back to find which video was shared.
    /// </summary>
    public static void Share(string id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.ShareBattleVideoCVo cVo = new UIJJCRankNetVo.ShareBattleVideoCVo();
        cVo.videoId = id;
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.SHARE_BATTLE_VIDEO, cVo, true);
    }
}
