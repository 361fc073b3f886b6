/*
 * Sends team-dungeon commands to the server under the TEAM_FUBEN module. Every call shows the
 * waiting overlay first, which UITeamCopyReception hides when a reply comes in. Commands with
 * parameters wrap them in a client Vo, and the rest send only the command id. Results come back
 * asynchronously through the reception's switch.
 */
using System.Collections.Generic;


public class UITeamCopyRequest
{
    public static void CreateTeam(int fubenId)
    {
        UIWaiting.Show();
        UITeamCopyNetVo.CreateTeamCVo cmd = new UITeamCopyNetVo.CreateTeamCVo();
        cmd.fubenId = fubenId;
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.CREATE_TEAM, cmd);
    }
    /// <summary>
    /// teamId defaults to 0 when the caller names no team, and is sent as given.
    /// </summary>
    public static void JoinTeam(int fubenId, int teamId = 0)
    {
        UIWaiting.Show();
        UITeamCopyNetVo.JoinTeamCVo cmd = new UITeamCopyNetVo.JoinTeamCVo();
        cmd.fubenId = fubenId;
        cmd.teamId = teamId;
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.JOIN_TEAM, cmd);
    }
    public static void ExitTeam()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.EXIT_TEAM);
    }
    public static void Ready()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.READY);
    }
    /// <summary>
    /// The whole card id list goes in one message; the reply updates the member through
    /// ChangeMember.
    /// </summary>
    public static void ChangeCard(List<long> cards)
    {
        UIWaiting.Show();
        UITeamCopyNetVo.ChangeCardCVo cmd = new UITeamCopyNetVo.ChangeCardCVo();
        cmd.cards = cards;
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.CHANGE_CARD, cmd);
    }
    public static void CancelReady()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.CANCEL_READY);
    }
    public static void Fight()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.FIGHT);
    }
    public static void Invitation()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.INVITATION);
    }
    /// <summary>
    /// The kick reply removes this player id from the local team.
    /// </summary>
    public static void Kick(long playerId)
    {
        UIWaiting.Show();
        UITeamCopyNetVo.KickOutCvo cmd = new UITeamCopyNetVo.KickOutCvo();
        cmd.playerId = playerId;
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.KICK, cmd);
    } 

    /// <summary>
    /// BUY_COUPON has no case in the reception switch, so its reply reaches the default branch
    /// there.
    /// </summary>
    internal static void BuyCoupon()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.TEAM_FUBEN, (int)TeamCopyCmd.BUY_COUPON);
    }
}
