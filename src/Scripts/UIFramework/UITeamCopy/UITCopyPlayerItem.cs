/*
 * Drives one member slot of the room panel. An empty slot shows only an invite button, and a
 * filled slot shows the member's name, level, icon, ready mark and provided cards. The kick
 * button, where the slot has one, is shown only to the team creator and kicks whichever member the
 * slot holds. SetInvitation colours or greys the invite button as the room panel's invitation
 * state changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITCopyPlayerItem
{
    /// <summary>
    /// Stored so the kick callback reads the member the slot holds at click time, not at
    /// construction.
    /// </summary>
    private UITeamCopyNetVo.TeamMemberVo teamMember;
    UILabel PlayerName;
    UILabel PlayerLV;
    UITexture PlayerIcon;
    GameObject Ready;
    internal GameObject InvitationBtn;
    GameObject Player;
    GameObject CardGrid;
    GameObject Kick;
    List<PartCardItem> cardItems = new List<PartCardItem>();
    public UITCopyPlayerItem(GameObject go)
    {
        Player = GameObjectUtil.FindChild(go, "Player");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "Player/PlayerName");
        PlayerLV = GameObjectUtil.FindChildComponent<UILabel>(go, "Player/PlayerLV/NumLV");
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Player/PlayerIcon");
        Transform cardGrid = GameObjectUtil.FindChildTrans(go, "CardGrid");
        CardGrid = cardGrid.gameObject;
        // Card slots come from CardGrid children named from PART_Card0 upward.
        for (int i = 0; i < cardGrid.childCount; i++)
        {
            cardItems.Add(new PartCardItem(GameObjectUtil.FindChildGO(cardGrid, "PART_Card" + i)));
        }
        Ready = GameObjectUtil.FindChild(go, "Ready");
        InvitationBtn = GameObjectUtil.FindChild(go, "InvitationBtn");
        Kick = GameObjectUtil.FindChild(go, "ShotOffBtn");
        MyEventListener.Get(InvitationBtn).onClick = (GameObject g) => UITeamCopyRequest.Invitation();
        // A slot may have no ShotOffBtn, so every use of Kick checks for null.
        if (Kick != null)
        {
            MyEventListener.Get(Kick).onClick = (GameObject g) => UITeamCopyRequest.Kick(teamMember.playerId);
        }
    }

    internal void UpdateItem(UITeamCopyNetVo.TeamMemberVo teamMemberVo)
    {
        teamMember = teamMemberVo;
        // A null member marks an empty slot, where only the invitation button stays visible.
        if (teamMemberVo == null)
        {
            Player.SetActive(false);
            CardGrid.SetActive(false);
            Ready.SetActive(false);
            InvitationBtn.SetActive(true);
            if (Kick != null)
            {
                Kick.SetActive(false);
            }
            return;
        }
        else
        {
            InvitationBtn.SetActive(false);
            Player.SetActive(true);
            CardGrid.SetActive(true);
            // Card slots past the member's provided cards are hidden; for example, 5 slots and 2
            // cards show slots 0 and 1.
            for (int i = 0; i < cardItems.Count; i++)
            {
                if (i < teamMemberVo.rrovideCards.Count)
                {
                    cardItems[i].go.SetActive(true);
                    cardItems[i].UpdateItem(teamMemberVo.rrovideCards[i]);
                }
                else
                {
                    cardItems[i].go.SetActive(false);
                }
            }
            Ready.SetActive(teamMemberVo.isReady);
            PlayerName.text = teamMemberVo.playerName;
            PlayerLV.text = teamMemberVo.playerLevel.ToString();
            PlayerIcon.mainTexture = AssetMgr.LoadIcon(teamMemberVo.playerIcon);
            if (Kick != null)
            {
                // Kick is shown only when the local player created the team.
                Kick.SetActive(PureSingleton<UITeamCopyDataMgr>.instance.team.createPlayerId == PlayerData.playerVo.guid);
            }
        }

    }

    internal void SetInvitation(bool value)
    {
        // Called through the room panel's CanInvitation setter: Colour when invitations are
        // allowed, Gray during the cooldown.
        if (value)
        {
            ColorUtil.Colour(InvitationBtn);
        }
        else
        {
            ColorUtil.Gray(InvitationBtn, true);
        }
    }
}
