/*
 * Groups the data objects exchanged with the server for team dungeons. Requests carry a dungeon
 * id, a team id, card ids, chat text or a player to kick; replies and pushes carry a team, a
 * member or a player id. Reply classes deriving CommonResult pair a result code with their
 * payload, while the Push classes carry only a payload. A TeamVo lists its TeamMemberVo entries,
 * and each member lists the cards it provides as ProvideCardVo.
 */
using System.Collections.Generic;

public class UITeamCopyNetVo
{
	public enum EnumFubenType
	{
		Daman = 1,
		/// <summary>
		/// Follows Daman = 1, so Ayou is 2.
		/// </summary>
		Ayou
	}


	public class ChangeCardCVo
	{
		public List<long> cards = new List<long>();
	}

	public class CreateTeamCVo
	{
		public int fubenId;
	}

	public class JoinTeamCVo
	{
		public int fubenId;
		public long teamId;
	}

	public class TeamChatCVo
	{
		public string info;	
	}

	public class CancelReadySVo : CommonResult
	{
		public TeamMemberVo teamMemberVo;
	}

	public class ChangeCardSVo : CommonResult
	{
		public TeamMemberVo teamMemberVo;
	}

	public class CreateTeamSVo : CommonResult
	{
		public TeamVo teamVo;
	}

	public class JoinTeamSVo : CommonResult
	{
		public TeamVo teamVo;
	}

	public class ProvideCardVo
	{
		public int cardBaseId;
		public int cardLv;
		public int cardStar;
		
	}

	public class PushExitSVo
	{
		public long playerId;
	}

	public class PushJoinSVo
	{
		public TeamMemberVo teamMemberVo;
	}

	public class PushMemberSVo
	{
		public TeamMemberVo teamMemberVo;
	}

	public class ReadySVo : CommonResult
	{
		public TeamMemberVo teamMemberVo;
	}

	public class TeamMemberVo
	{
		public long playerId;
		public string playerName;
		public string playerIcon;
		public int playerLevel;
		/// <summary>
		/// Cards this member puts into the team.
		/// </summary>
		public List<ProvideCardVo> rrovideCards = new List<ProvideCardVo>();
		public bool isReady;
		public int totalFight;
	}

	public class TeamVo
	{
		public long teamId;
		public long createPlayerId;

		public int fubenId;
		public List<TeamMemberVo> teamMembers = new List<TeamMemberVo>();
	}

	public class PushTeamChatSVo
	{
		public long playerId;
		public string info;

	}

	public class KickOutCvo
	{
		public long playerId;
	}

	public class KickOutSVo : CommonResult
	{
		public long playerId;
	}

	public class PushKickSVo
	{
		public long playerId;
	}

}
