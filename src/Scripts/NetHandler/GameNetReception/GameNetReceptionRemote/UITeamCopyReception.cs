/*
 * Handles team-dungeon replies and pushes from the server by command id. A reply carries a result
 * code: on failure a tip is shown and local state is left alone, and on success UITeamCopyDataMgr
 * sets, clears or changes the team. Push messages carry no result check and are applied straight
 * away. PUSH_START_FIGHT switches the preset battle type to TeamCopy and enters the battle scene.
 * The waiting overlay that every UITeamCopyRequest call shows is hidden here first, subject to the
 * loading checks.
 */
using System.Collections.Generic;

public class UITeamCopyReception : NetBaseReception<UITeamCopyReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The overlay is not hidden while initial game data is loading or being fetched, and only
        // for command ids below ECmdLoginRegStart.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }
        // The int id is cast to TeamCopyCmd; ids with no case fall to default and are ignored.
        switch ((TeamCopyCmd)mCmd)
        {
            case TeamCopyCmd.CREATE_TEAM:
                {
                    UITeamCopyNetVo.CreateTeamSVo cmd = Util.ToObject<UITeamCopyNetVo.CreateTeamSVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    // Create and join both pass the full team to SetTeamData, which also loads the
                    // player's cards and opens the room view.
                    PureSingleton<UITeamCopyDataMgr>.instance.SetTeamData(cmd.teamVo);
                    break;
                }
            case TeamCopyCmd.JOIN_TEAM:
                {
                    UITeamCopyNetVo.JoinTeamSVo cmd = Util.ToObject<UITeamCopyNetVo.JoinTeamSVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    PureSingleton<UITeamCopyDataMgr>.instance.SetTeamData(cmd.teamVo);
                    break;
                }
            case TeamCopyCmd.EXIT_TEAM:
                {
                    // Exit replies carry only a result; on success the local team is dropped and
                    // the room view hidden.
                    CommonResult cmd = Util.ToObject<CommonResult>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    PureSingleton<UITeamCopyDataMgr>.instance.ClearTeam();
                    break;
                }
            case TeamCopyCmd.READY:
                {
                    UITeamCopyNetVo.ReadySVo cmd = Util.ToObject<UITeamCopyNetVo.ReadySVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    // Ready, change card and cancel ready replies each return the updated member,
                    // which ChangeMember swaps in by player id.
                    PureSingleton<UITeamCopyDataMgr>.instance.ChangeMember(cmd.teamMemberVo);
                    break;
                }
            case TeamCopyCmd.CHANGE_CARD:
                {
                    UITeamCopyNetVo.ChangeCardSVo cmd = Util.ToObject<UITeamCopyNetVo.ChangeCardSVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    PureSingleton<UITeamCopyDataMgr>.instance.ChangeMember(cmd.teamMemberVo);
                    break;
                }
            case TeamCopyCmd.CANCEL_READY:
                {
                    UITeamCopyNetVo.CancelReadySVo cmd = Util.ToObject<UITeamCopyNetVo.CancelReadySVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    PureSingleton<UITeamCopyDataMgr>.instance.ChangeMember(cmd.teamMemberVo);
                    break;
                }
            case TeamCopyCmd.FIGHT:
                {
                    CommonResult cmd = Util.ToObject<CommonResult>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    // A successful fight reply changes nothing here; this handler enters battle
                    // only when PUSH_START_FIGHT arrives.
                    break;
                }
            case TeamCopyCmd.INVITATION:
                {
                    CommonResult cmd = Util.ToObject<CommonResult>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    // Listeners are told the invitation went out before the confirmation dialog is
                    // shown by its text key.
                    MessageCenter.PostMessage(EMessage.TeamCopy_SendInvitionSuccess);
                    UIDialog.Show("ui_teamCopy_SendInvitionSuccess");
                    break;
                }
            case TeamCopyCmd.KICK:
                {
                    UITeamCopyNetVo.KickOutSVo cmd = Util.ToObject<UITeamCopyNetVo.KickOutSVo>(json);
                    if (cmd.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(cmd.result);
                        break;
                    }
                    // The kick reply names the removed player, who is dropped from the local
                    // member list.
                    PureSingleton<UITeamCopyDataMgr>.instance.RemoveMember(cmd.playerId);
                    break;
                }
            case TeamCopyCmd.PUSH_JOIN:
                {
                    // A join push goes through ChangeMember, which appends the member when their
                    // id is not already listed.
                    UITeamCopyNetVo.PushJoinSVo cmd = Util.ToObject<UITeamCopyNetVo.PushJoinSVo>(json);
                    PureSingleton<UITeamCopyDataMgr>.instance.ChangeMember(cmd.teamMemberVo);
                    break;
                }
            case TeamCopyCmd.PUSH_EXIT:
                {
                    UITeamCopyNetVo.PushExitSVo cmd = Util.ToObject<UITeamCopyNetVo.PushExitSVo>(json);
                    PureSingleton<UITeamCopyDataMgr>.instance.RemoveMember(cmd.playerId);
                    break;
                }
            // The team was disbanded, so local state is cleared and the room view hidden.
            case TeamCopyCmd.PUSH_DESTOY:
                PureSingleton<UITeamCopyDataMgr>.instance.ClearTeam();
                break;
            case TeamCopyCmd.PUSH_MEMBERINFO:
                {
                    UITeamCopyNetVo.PushMemberSVo cmd = Util.ToObject<UITeamCopyNetVo.PushMemberSVo>(json);
                    PureSingleton<UITeamCopyDataMgr>.instance.ChangeMember(cmd.teamMemberVo);
                    break;
                }
            case TeamCopyCmd.PUSH_START_FIGHT:
                // TeamCopy is stored as the preset manager's battle type, and that same value is
                // passed to EnterBattleScene with an empty card id list.
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.TeamCopy;
                HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, new List<long>());
                break;
            case TeamCopyCmd.PUSH_TICKED:
                {
                    UITeamCopyNetVo.PushKickSVo cmd = Util.ToObject<UITeamCopyNetVo.PushKickSVo>(json);
                    // When the kicked id is the local player, the whole team is cleared and the
                    // room hidden; otherwise only that member is removed.
                    if (cmd.playerId == PlayerData.playerVo.guid)
                    {
                        PureSingleton<UITeamCopyDataMgr>.instance.ClearTeam();
                    }
                    else
                    {
                        PureSingleton<UITeamCopyDataMgr>.instance.RemoveMember(cmd.playerId);
                    }
                    break;
                }
            default:
                break;
        }
    }
}
