/*
 * Holds the local player's team-dungeon state: the team last received from the server and the card
 * ids the player has picked for battle. UITeamCopyReception feeds server results into SetTeamData,
 * ClearTeam and the member methods. Those methods open or hide the room view, or post
 * TeamCopy_Member_Refresh, so open panels can redraw. The battle card list is edited locally and
 * turned into card objects only when CardList is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UITeamCopyDataMgr : PureSingleton<UITeamCopyDataMgr>
{
    public UITeamCopyNetVo.TeamVo team { get; private set; }
    internal List<long> CardIdList = new List<long>();
    /// <summary>
    /// Each read builds a new list by looking every id up again, so changing the returned list does
    /// not change CardIdList.
    /// </summary>
    internal List<CardVo> CardList { get { return CardIdList.Select(a => PureSingleton<UICardDataMgr>.instance.GetCard(a)).ToList(); } }
    public void SetTeamData(UITeamCopyNetVo.TeamVo team)
    {
        this.team = team;
        // The player's own cards are loaded only when the team contains the local player;
        // otherwise CardIdList keeps its previous contents.
        UITeamCopyNetVo.TeamMemberVo teamMemberVo = team.teamMembers.Find(a => a.playerId == PlayerData.playerVo.guid);
        if (teamMemberVo != null)
        {
            // The server sends provided cards by config id; each is mapped to the card the player
            // owns with that config to get its card id.
            CardIdList = teamMemberVo.rrovideCards.Select(a => PureSingleton<UICardDataMgr>.instance.GetCardByCfgID(a.cardBaseId).cardId).ToList();
        }
        // Both create and join replies end here, so the room view opens whenever a team is set.
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.TCopyRoom);
    }

    public void ClearTeam()
    {
        team = null;
        MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.TCopyRoom);
    }

    internal void AddMember(UITeamCopyNetVo.TeamMemberVo teamMemberVo)
    {
        team.teamMembers.Add(teamMemberVo);
        MessageCenter.PostMessage(EMessage.TeamCopy_Member_Refresh);
    }

    internal void RemoveMember(long plyaerID)
    {
        if (team == null)
        {
            return;
        }
        // RemoveAll drops every entry with that id, so duplicate entries for one player are
        // removed together.
        team.teamMembers.RemoveAll(a => a.playerId == plyaerID);
        MessageCenter.PostMessage(EMessage.TeamCopy_Member_Refresh);
    }

    internal void ChangeMember(UITeamCopyNetVo.TeamMemberVo teamMemberVo)
    {
        if (team == null)
        {
            return;
        }
        // Replacing in place keeps member order, which the room panel uses to pick slots; a player
        // not yet listed is appended instead.
        int index = team.teamMembers.FindIndex(a => a.playerId == teamMemberVo.playerId);
        if (index != -1)
        {
            team.teamMembers[index] = teamMemberVo;
            MessageCenter.PostMessage(EMessage.TeamCopy_Member_Refresh);
        }
        else
        {
            AddMember(teamMemberVo);
        }
    }

    internal bool ContainsBattleList(long cardId)
    {
        if (CardIdList == null)
        {
            return false;
        }
        return CardIdList.Contains(cardId);
    }
    internal void RemoveBattleCard(long cardId)
    {
        if (CardIdList == null)
        {
            return;
        }
        CardIdList.RemoveAll(a => a == cardId);
    }
    internal void AddBattleCard(long cardId)
    {
        // The selection is capped at five cards; further adds are ignored without notice.
        if (CardIdList == null || CardIdList.Count >= 5)
        {
            return;
        }
        CardVo card = PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
        // Ids the card manager cannot resolve are not added.
        if(card == null)
        {
            return;
        }
        CardIdList.Add(cardId);
    }
}
