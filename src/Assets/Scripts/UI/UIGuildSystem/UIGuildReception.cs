/*
 * Handles guild replies and pushes from the server, dispatched by command id. ProcessNetMessage
 * casts the id to UIGuildCmd and parses the reply JSON into the matching value object with
 * Util.ToObject. When a result field is not scucess, it shows a tip through
 * NetResultCode.TipResult and stops. Successful data goes to the shared UIGuildDataMgr singleton,
 * to MessageCenter listeners, to PlayerData, or to dialogs and analytics calls. The requests come
 * from UIGuildRequest, which shows the waiting indicator that this handler hides again. Push
 * commands and GET_UNION_INFO have no result check and are applied as received.
 */
using System;
using LitJson;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps no fields of its own. Every effect of a message is made on UIGuildDataMgr, PlayerData,
/// MessageCenter or the UI, so the handler can run for any message in any order.
/// </summary>
public class UIGuildReception : NetBaseReception<UIGuildReception>, INetReception
{
    public UIGuildReception()
    {
    }

    /// <summary>
    /// mCmd is the raw command id and json is the server body. clientJson is parsed only in
    /// ACCEPT_APPLY, as the same AcceptApplyCVo type that UIGuildRequest.AcceptApply sends.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // An id with no matching case reaches the default branch and is ignored.
        UIGuildCmd cmd = (UIGuildCmd)mCmd;

        // Each request in UIGuildRequest calls UIWaiting.Show. The reply hides it only outside the
        // initial data load, and only for command ids below BaseCmd.ECmdLoginRegStart. During
        // GameInitRequest's load, the indicator is left to that flow.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }

        switch (cmd)
        {
            case UIGuildCmd.CREATE_UNION:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    // A failed create stops here, so the join panel stays open and no purchase is
                    // recorded.
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    //创建工会成功
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildJoin);
                    // The guild data itself arrives later as a GET_UNION_INFO reply, which fills
                    // UIGuildDataMgr.
                    UIGuildRequest.GetGuildInfo();
                    // Records the creation cost as a purchase of quantity 1, using the configured
                    // WorldRule.guild_Create_Cost rather than any amount from the server.
                    TDGAUtil.OnPurchase("创建公会", 1, WorldRule.guild_Create_Cost);
                    UIDialog.Show("ui_guild_CreateSuccess");
                }
                break;

            case UIGuildCmd.GET_UNION_INFO:
                {
                    //公会主信息
                    var des = Util.ToObject<UIGuildNetVo.GetUnionInfoSVo>(json);
                    // The reply is stored as received, because this case checks no result code.
                    PureSingleton<UIGuildDataMgr>.instance.SetGuildData(des);
                }
                break;

            case UIGuildCmd.GET_UNION_LIST:
                {
                    var des = Util.ToObject<UIGuildNetVo.GetUnionListSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        // This code means the player already belongs to a guild, so no tip is
                        // shown. The client fetches that guild's info instead of showing the list.
                        if (des.result == EResultCode.error_player_has_union)
                        {
                            //已经加入工会了
                            UIGuildRequest.GetGuildInfo();
                            return;
                        }
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    //公会列表
                    PureSingleton<UIGuildDataMgr>.instance.SetGuildList(des.unionList);
                }
                break;
            
            case UIGuildCmd.GET_APPLY_LIST:
                {
                    //申请列表
                    var des = Util.ToObject<UIGuildNetVo.GetApplyListSVo>(json);

                    // During the initial load this reply is reported to GameInitRequest before the
                    // result is checked, so the init flow counts it whether it succeeded or
                    // failed.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                    if (des.result != EResultCode.scucess)
                    {
                        // A failure during the initial load is dropped silently instead of shown
                        // as a tip.
                        if (GameInitRequest.isGettingData)
                        {
                            return;
                        }
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetApplyList(des.applyList);
                }
                break;

            case UIGuildCmd.ACCEPT_APPLY:
                {
                    //接受申请
                    var des = Util.ToObject<UIGuildNetVo.AcceptApplySVo>(json);
                    // The server reply lacks the applicant's id, so it is taken from the request
                    // body that was sent.
                    var src = Util.ToObject<UIGuildNetVo.AcceptApplyCVo>(clientJson);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        // These two codes still remove the applicant from the list, so the stale
                        // entry disappears. Other failures leave it in place for another try.
                        if (des.result == EResultCode.error_union_has_joined || des.result == EResultCode.error_player_has_union)
                        {
                            PureSingleton<UIGuildDataMgr>.instance.RemoveApply(src.playerId);
                        }
                        return;
                    }
                    // The entry is removed whether the request was an accept or a refusal, since
                    // both send the same command.
                    PureSingleton<UIGuildDataMgr>.instance.RemoveApply(src.playerId);
                }
                break;

            case UIGuildCmd.APPLY_UNION:
                {
                    //申请加入
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_SendApplySuccess");
                }
                break;

            case UIGuildCmd.SEARCH_UNION:
                {
                    //搜索公会
                    var des = Util.ToObject<UIGuildNetVo.SearchUnionSVo>(json);
                    if (des.result != EResultCode.scucess)
                    { 
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    // The found guild goes to listeners of Guild_Search instead of into
                    // UIGuildDataMgr, so the search view gets it directly.
                    MessageCenter.PostMessage(EMessage.Guild_Search, des.unionVO);
                }
                break;

            case UIGuildCmd.EXIT_UNION:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    // On success this case only ends, and no local guild state is changed here.
                    if (des.result != EResultCode.scucess)
                    { //退出公会
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                }
                break;

            case UIGuildCmd.SET_NOTICE:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    { //设置公告
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_SetNoticeSuccess");
                }
                break;

            case UIGuildCmd.SET_ICON:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    { //设置公会头像icon
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_SetIconSuccess");
                }
                break;

            case UIGuildCmd.SET_APP_CONDITION:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    // On success no dialog is shown and nothing is stored.
                    if (des.result != EResultCode.scucess)
                    { //设置申请条件
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                }
                break;

            case UIGuildCmd.KICK_MENEBER:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        //踢出成员
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_kickSuccess");
                }
                break;

            case UIGuildCmd.SET_POSITION:
                {
                    var des = Util.ToObject<UIGuildNetVo.SetPositionSVo>(json);
                    if (des.result != EResultCode.scucess)
                    { 
                        //设置职位
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_ChangePositionSuccess");
                }
                break;

            case UIGuildCmd.NEGOTIABLE:
                {
                    var des = Util.ToObject<UIGuildNetVo.NegotiableSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        //移交会长
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    UIDialog.Show("ui_guild_transferSuccess");
                }
                break;

            case UIGuildCmd.PUSH_APPLY:
                {
                    //推送申请
                    var des = Util.ToObject<UIGuildNetVo.PushApplySVo>(json);
                    // The new applicant is added with no result check, since this is a push.
                    PureSingleton<UIGuildDataMgr>.instance.AddApply(des.infoVo);
                }
                break;

            case UIGuildCmd.PUSH_REFUSE:
                {
                    //推送拒绝申请
                    var des = Util.ToObject<UIGuildNetVo.PushFefuseApplySVo>(json);
                    // Fills the refusal text with the guild name, the refuser's position turned
                    // into text by UIGuildUtil.GetPosition, and the refuser's name.
                    UIDialog.Show(Language.text("ui_guild_refuseApply", des.unionName, UIGuildUtil.GetPosition(des.position), des.refuseInfo.name));
                }
                break;

            case UIGuildCmd.PUSH_KICKED:
                {
                    //推送踢人
                    var des = Util.ToObject<UIGuildNetVo.PushKickedSVo>(json);
                    // The player's guild link is cleared before the dialog is shown. A unionId of
                    // 0 and an empty name mark the player as having no guild.
                    PlayerData.playerVo.unionId = 0;
                    PlayerData.playerVo.unionName = string.Empty;
                    UIDialog.Show(Language.text("ui_guild_beKicked", UIGuildUtil.GetPosition(des.position), des.kickerInfo.name));
                }
                break;

            case UIGuildCmd.PUSH_UINION_INFO:
                {
                    //推送公会信息
                    var des = Util.ToObject<UIGuildNetVo.GetUnionInfoSVo>(json);
                    // Pushes go through ChangeGuildData, while the GET_UNION_INFO reply uses
                    // SetGuildData, even though both parse the same value type.
                    PureSingleton<UIGuildDataMgr>.instance.ChangeGuildData(des);
                }
                break;

            case UIGuildCmd.REQUEST_LIST:
                {
                    //工会申请列表
                    var des = Util.ToObject<UIGuildNetVo.RequestGiveListSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetRequestList(des.requestList);
                }
                break;

            case UIGuildCmd.MY_REQUEST_GIVE_INFO:
                {
                    //我的赠送信息
                    var des = Util.ToObject<UIGuildNetVo.MyRequestGiveSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetMyRequest(des.myGiveVo);
                }
                break;

            case UIGuildCmd.ADD_REQUEST:
                {
                    //新增申请
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_SendRequest");
                }
                break;

            case UIGuildCmd.GET_EVENT_LIST:
                {
                    //公会事件列表
                    var des = Util.ToObject<UIGuildNetVo.GetEventListSVo>(json);
                    // The same initial-load handling as GET_APPLY_LIST: the reply is reported to
                    // GameInitRequest first, and a failure during the load is not tipped.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                    if (des.result != EResultCode.scucess)
                    {
                        if (GameInitRequest.isGettingData)
                        {
                            return;
                        }
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetGuildEventList(des.events);
                }
                break;

            case UIGuildCmd.PUSH_EVENT:
                {
                    //新事件
                    var des = Util.ToObject<UIGuildNetVo.UnionEventVo>(json);
                    // The try covers only the analytics part. An exception from it, such as a
                    // _paramArr shorter than two entries, is logged, and the event is still added
                    // below.
                    try
                    {
                        // Only events with noticeId 6 whose first parameter equals the local
                        // player's name are reported. The second parameter is sent as the value.
                        if (des.noticeId == 6)
                        {
                            Dictionary<string, object> dic = TDGAUtil.GetDic();
                           if (des._paramArr[0].CompareTo(PlayerData.playerVo.name) == 0)
                            {
                                dic.Add("赠送", des._paramArr[1]);
                                TalkingDataGA.OnEvent("公会赠送", dic);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        OutLog.LogError(e.Message, e.StackTrace);
                    }
                    // Runs after the try/catch, so every pushed event reaches the data manager
                    // whatever happened in the analytics step.
                    PureSingleton<UIGuildDataMgr>.instance.AddEvent(des);
                }
                break;
            case UIGuildCmd.GIVE_ITEM:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    { //赠送
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    UIDialog.Show("ui_guild_GiveSuccess");
                }
                break;

            case UIGuildCmd.RECIVE_GIVE:
                {
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    { //领取
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    // With no stored request the counts and analytics are skipped, but the success
                    // dialog is still shown.
                    if (PureSingleton<UIGuildDataMgr>.instance.myRequest != null)
                    {
                        // Must be computed before receiveNum is overwritten. With currNum 8 and
                        // receiveNum 3, this gives 5 and then receiveNum becomes 8, so a later
                        // claim starts from zero.
                        var receivedNum = PureSingleton<UIGuildDataMgr>.instance.myRequest.currNum - PureSingleton<UIGuildDataMgr>.instance.myRequest.receiveNum;
                        PureSingleton<UIGuildDataMgr>.instance.myRequest.receiveNum =
                            PureSingleton<UIGuildDataMgr>.instance.myRequest.currNum;
                        try
                        {
                            Dictionary<string, object> dic = TDGAUtil.GetDic();
                            //公会系统（一键领取 赠送物品id*数量）
                            dic.Add("获赠", string.Format("{0}*{1}",
                                PureSingleton<UIGuildDataMgr>.instance.myRequest.requestItem,
                                receivedNum));
                            TalkingDataGA.OnEvent("公会赠送", dic);
                        }
                        catch (Exception e)
                        {
                            OutLog.LogError(e.Message, e.StackTrace);
                        }
                    }

                    UIDialog.Show("ui_guild_reciveGiveSuccess");
                }
                break;

            case UIGuildCmd.PUSH_GIVE_REQUEST:
                {
                    //推送新申请
                    var des = Util.ToObject<UIGuildNetVo.PushChangeRequestSVo>(json);
                    // A pushed give request is added with no result check.
                    PureSingleton<UIGuildDataMgr>.instance.AddRequest(des.requestGiveVo);
                }
                break;

            case UIGuildCmd.PUSH_ADD:
                {
                    //推送新成员
                    var des = Util.ToObject<UIGuildNetVo.UnionMeneberVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.AddMember(des);
                }
                break;

            case UIGuildCmd.PUSH_LEAVE:
                { //推送离开
                    var des = Util.ToObject<UIGuildNetVo.PushLeaveUnionSVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.RemoveMember(des.playerId);
                }
                break;

            case UIGuildCmd.PUSH_NEW_POSITION:
                { //推送新职位
                    var des = Util.ToObject<UIGuildNetVo.PushNewPositionSVo>(json);
                    // Updates the member's position from the push's playeId and newPistion fields.
                    PureSingleton<UIGuildDataMgr>.instance.ChangeMember(des.playeId, des.newPistion);
                }
                break;
            case UIGuildCmd.ADD_UNION_LEVEL:
                {
                    var des = Util.ToObject<UIGuildNetVo.UpdateUnionLevelSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        //公会升级
                        NetResultCode.TipResult(des.result); 
                        return; 
                    }
                    // Only the new level and honor from the reply are passed on; the manager
                    // applies them.
                    PureSingleton<UIGuildDataMgr>.instance.GuildUpLevel(des.unionLevel, des.honor);
                }
                break;

            case UIGuildCmd.ADD_PICK:
                {
                    //领取
                    var des = Util.ToObject<UIGuildNetVo.PickSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result);
                        return;
                    }
                    //更新数据
                    PureSingleton<UIGuildDataMgr>.instance.WorldTreeGetState(true);
                    //领取成功提示
                    PureSingleton<UIGetRewardMgr>.instance.ShowReward(des.reward);
                }
                break;

            case UIGuildCmd.GET_UNION_TREE_INFO:
                { //世界树信息
                    var des = Util.ToObject<UIGuildNetVo.WorldTreeSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    //更新世界树数据
                    PureSingleton<UIGuildDataMgr>.instance.SetWorldTree(des);
                }
                break;

            case UIGuildCmd.UPDATE_WORLD_TREE:
                { //升级成功
                    var des = Util.ToObject<UIGuildNetVo.WorldTreeUpdateSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    // Passes the new tree level, honor and maturity point from the reply.
                    PureSingleton<UIGuildDataMgr>.instance.WorldTreeUpLevel(des.treeLevel,des.honor,des.TreeMaturityPoint);
                }
                break;
            case UIGuildCmd.ADD_WATER_FERTILIZED:
                {
                    //浇水，施肥
                    var des = Util.ToObject<UIGuildNetVo.FertilizationSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.OnFertilization(des);
                }
                break;
            case UIGuildCmd.REQUEST_USE_SMELTE:
                {
                    //使用熔炼炉
                    var des = Util.ToObject<UIGuildNetVo.SmeltSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.OnUseSmelte(des);
                }
                break;
            case UIGuildCmd.REQUEST_GET_SMELTE_REWARD:
                {
                    //领取熔炼奖励
                    var des = Util.ToObject<UIGuildNetVo.GetSmelteRewardSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    // The smelter is marked as collected before the reward popup, the same order
                    // as ADD_PICK.
                    PureSingleton<UIGuildDataMgr>.instance.SmelteGetState(true);
                    PureSingleton<UIGetRewardMgr>.instance.ShowReward(des.reward);
                }
                break;
            case UIGuildCmd.GET_SMELTE_INFO:
                {
                    //获取熔炼炉信息
                    var des = Util.ToObject<UIGuildNetVo.SmeltingFurnaceSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetSmelting(des);
                }
                break;
            case UIGuildCmd.REQUEST_UPDATE_SMELTE:
                {
                    //升级熔炼
                    var des = Util.ToObject<UIGuildNetVo.SmeltingFurnaceUpdateSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SmelteUpLevel(des);
                }
                break;
            case UIGuildCmd.UPDATE_TEMPLE:
                {
                    //升级祈福殿
                    var des = Util.ToObject<UIGuildNetVo.UpdateTempleLevelSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.TempleUpLevel(des);
                }
                break;
            case UIGuildCmd.PRAY:
                {
                    //祈福
                    var des = Util.ToObject<UIGuildNetVo.UnionPraySVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.OnPray(des);
                }
                break;
            case UIGuildCmd.GET_TEMPLE_INFO:
                {
                    //祈福殿信息
                    var des = Util.ToObject<UIGuildNetVo.GetTempleInfoSvo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetTempleInfo(des);
                }
                break;
            case UIGuildCmd.GET_BOSS_INFO:
                {
                    //公会boss信息
                    var des = Util.ToObject<UIGuildNetVo.GetBossInfoSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.SetBossInfo(des);
                }
                break;
            case UIGuildCmd.CALL_BOSS:
                {
                    //召唤boss
                    var des = Util.ToObject<UIGuildNetVo.CallBossSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.OnCallBoss(des);
                }
                break;
            case UIGuildCmd.BATTLE_BOSS:
                {
                    //开始战斗
                    var des = Util.ToObject<CommonResult>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    // The reply carries only a result, so the battle type comes from
                    // UIPresetTeamMgr. That value must still hold the intended battle when this
                    // reply arrives.
                    TDGAUtil.OnRecordTalkingData(PureSingleton<UIPresetTeamMgr>.instance.battleType);
                    // Enters the battle with the player's battle group read at reply time, not
                    // when BattleBoss was sent.
                    HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PlayerData.playerVo.GetBattleGroup());
                }
                break;
            case UIGuildCmd.GET_DAMAGE_RANK:
                {
                    //获取伤害排行
                    var des = Util.ToObject<UIGuildNetVo.GetDamageRankSVo>(json);
                    if (des.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(des.result); 
                        return;
                    }
                    PureSingleton<UIGuildDataMgr>.instance.GetDamageRank(des);
                }
                break;
            case UIGuildCmd.PUSH_BOSS_HP:
                {
                    //推送boss血量变化
                    var des = Util.ToObject<UIGuildNetVo.PushBossHpSVo>(json);
                    // The boss pushes below are passed to the data manager without a result check.
                    PureSingleton<UIGuildDataMgr>.instance.OnBossHpChange(des);
                }
                break;
            case UIGuildCmd.PUSH_BOSS_CLOSE:
                {
                    //推送boss关闭了
                    var des = Util.ToObject<UIGuildNetVo.PushBossCloseSVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.OnBossClose(des);
                }
                break;
            case UIGuildCmd.PUSH_BOSS_CALLED:
                {
                    //推送boss开了
                    var des = Util.ToObject<UIGuildNetVo.PushBossOpenSVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.OnBossOpen(des);
                }
                break;
            case UIGuildCmd.PUSH_SMELTE_INFO:
                {
                    //推送熔炉变化
                    var des = Util.ToObject<UIGuildNetVo.PushSmelteSVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.OnSmelteChange(des);
                }
                break;
            case UIGuildCmd.PUSH_TREE_INFO:
                {
                    //推送世界树变化
                    var des = Util.ToObject<UIGuildNetVo.PushWorldTreeSVo>(json);
                    PureSingleton<UIGuildDataMgr>.instance.OnTreeChange(des);
                }
                break;
            // Unknown or unhandled guild commands are ignored.
            default:
                break;
        }
    }
}
