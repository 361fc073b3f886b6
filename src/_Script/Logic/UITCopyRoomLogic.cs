/*
 * Wires the team-copy room panel using the team held in UITeamCopyDataMgr and the local player's
 * guid. Closing asks for confirmation, with different text for the room's creator than for a
 * member; both confirm to ExitTeam. The ready button starts the fight for the creator and toggles
 * the ready state for a member.
 */
using UnityEngine;
using UIFramework;
public class UITCopyRoomLogic : UIBaseLogic<UITCopyRoomPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            UITeamCopyNetVo.TeamVo team = PureSingleton<UITeamCopyDataMgr>.instance.team;
            if (team.createPlayerId == PlayerData.playerVo.guid)
            {
                UIDialog.ShowTwoBtn("ui_teamCopy_DestroyRoom", UITeamCopyRequest.ExitTeam);
            }
            else
            {
                UIDialog.ShowTwoBtn("ui_teamCopy_QuitRoom", UITeamCopyRequest.ExitTeam);
            }
        };
        // The battle type is set to TeamCopy before Open_View is posted for the preset view.
        panel.OnChange = g => { PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.TeamCopy;MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TCopyPreset); };
        panel.OnReady = g =>
        {
            UITeamCopyNetVo.TeamVo team = PureSingleton<UITeamCopyDataMgr>.instance.team;
            if (team.createPlayerId == PlayerData.playerVo.guid)
            {
                UITeamCopyRequest.Fight();
            }
            else
            {
                // The local player must be in teamMembers. The request depends on the member's
                // current flag: Ready when isReady is false, CancelReady when it is true.
                var member = team.teamMembers.Find(a => a.playerId == PlayerData.playerVo.guid);
                if (member.isReady)
                {
                    UITeamCopyRequest.CancelReady();
                }
                else
                {
                    UITeamCopyRequest.Ready();
                }
            }
        };
        // Member changes, coupon changes and invitation success each refresh their part of the
        // panel only while the observers are added.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.TeamCopy_Member_Refresh, panel.RefreshPanel);
            MessageCenter.AddMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
            MessageCenter.AddMessage(EMessage.TeamCopy_SendInvitionSuccess, panel.InvitationSuccess);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.TeamCopy_Member_Refresh, panel.RefreshPanel);
            MessageCenter.RemoveMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
            MessageCenter.RemoveMessage(EMessage.TeamCopy_SendInvitionSuccess, panel.InvitationSuccess);
        };
    }
}
