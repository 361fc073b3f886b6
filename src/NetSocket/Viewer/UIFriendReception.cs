/*
 * Handles every FRIEND module reply and server push. ProcessNetMessage parses the JSON for the
 * command and shows error tips through NetResultCode. On success it forwards the data to
 * UIFriendDataMgr, whose events refresh the panels, or posts a MessageCenter event directly.
 * During the startup data load the waiting indicator is left alone, and the FRIEND_LIST and
 * WAIT_ACCEPT_LIST replies report back through GameInitRequest.ReceptionData.
 */
using UnityEngine;

public class UIFriendReception : NetBaseReception<UIFriendReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {

        // The waiting indicator is hidden only outside startup (neither isInitRequest nor
        // isGettingData) and only for command codes below BaseCmd.ECmdLoginRegStart.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData 
            && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }

        switch ((EFriendCmd)mCmd)
        {
            case EFriendCmd.FRIEND_ADD:
                UIFriendNetVo.FriendAddSVo friendAddData = Util.ToObject<UIFriendNetVo.FriendAddSVo>(json);
                // On success the player is removed from recommendations, which posts
                // Friend_Add_SendSuccess so the panel hides that row.
                if (friendAddData.error != EResultCode.scucess)
                {
                    NetResultCode.TipResult(friendAddData.error);
                }
                else
                {
                    UIDialog.Show("ui_friend_SendAddSuccess");
                    PureSingleton<UIFriendDataMgr>.instance.RemoveRecommendPlayer(friendAddData.playerId);
                }
                break;
            case EFriendCmd.WAIT_ACCEPT_LIST:
                UIFriendNetVo.AccListSVo accListData = Util.ToObject<UIFriendNetVo.AccListSVo>(json);
                PureSingleton<UIFriendDataMgr>.instance.SetAcceptList(accListData.acceptFriendList);
                // Outside startup this reply only updates the data manager.
                if (GameInitRequest.isGettingData)
                    GameInitRequest.ReceptionData();
                break;
            case EFriendCmd.FRIEND_LIST:
                UIFriendNetVo.FriendListSVo friendData = Util.ToObject<UIFriendNetVo.FriendListSVo>(json);
                // SetFriend opens the Friend view only when a list was already cached, so the
                // startup load is stored without opening anything.
                PureSingleton<UIFriendDataMgr>.instance.SetFriend(friendData);
                if (GameInitRequest.isGettingData)
                    GameInitRequest.ReceptionData();
                break;
            case EFriendCmd.FRIEND_RECOMMEND:
                UIFriendNetVo.FriendRecommendSVo recommendData = Util.ToObject<UIFriendNetVo.FriendRecommendSVo>(json);
                PureSingleton<UIFriendDataMgr>.instance.SetRecommendPlayers(recommendData.recommendPlayers);
                break;
            case EFriendCmd.REPLY_ASK:
                UIFriendNetVo.ReplyAskSVo replyAskData = Util.ToObject<UIFriendNetVo.ReplyAskSVo>(json);
                // Success and error_target_max_friend both drop the request from the pending list,
                // the second after its tip. Other results, error_player_not_ask included, only
                // show the tip and keep the request.
                if (replyAskData.result == EResultCode.scucess)
                {
                    UIDialog.Show("ui_friend_doSomethingSuccess");
                    PureSingleton<UIFriendDataMgr>.instance.RemoveAccept(replyAskData.playerId);
                }
                else if (replyAskData.result == EResultCode.error_target_max_friend)
                {
                    NetResultCode.TipResult(replyAskData.result);
                    PureSingleton<UIFriendDataMgr>.instance.RemoveAccept(replyAskData.playerId);
                }
                else if (replyAskData.result == EResultCode.error_player_not_ask)
                {
                    NetResultCode.TipResult(replyAskData.result);
                }
                else
                    NetResultCode.TipResult(replyAskData.result);
                break;
            case EFriendCmd.FRIEND_REMOVE:
                UIFriendNetVo.FriendRemoveSVo friendRemoveData = Util.ToObject<UIFriendNetVo.FriendRemoveSVo>(json);
                if (friendRemoveData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(friendRemoveData.result);
                }
                else
                {
                    UIDialog.Show("ui_friend_DeleteFriendSuccess");
                    // Push_Removed below takes the same RemoveFriend path when the other player
                    // ends the friendship.
                    PureSingleton<UIFriendDataMgr>.instance.RemoveFriend(friendRemoveData.playerId);
                }
                break;
            case EFriendCmd.FRIEND_GIVE_STRENGTH:
                UIFriendNetVo.FriendGiveStrengthSVo friendStrengthData = Util.ToObject<UIFriendNetVo.FriendGiveStrengthSVo>(json);
                if (friendStrengthData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(friendStrengthData.result);
                }
                else
                {
                    UIDialog.Show("ui_friend_GetPowerOne");
                    // giveNum is stored before SetGetStrengStatus posts Friend_Give_Streng, whose
                    // handler updates the counter labels.
                    PureSingleton<UIFriendDataMgr>.instance.giveNum = friendStrengthData.giveNum;
                    PureSingleton<UIFriendDataMgr>.instance.SetGetStrengStatus(friendStrengthData.playerId);
                }
                break;
            case EFriendCmd.ONEKEY_GIVE:
                UIFriendNetVo.OneKeyGiveSVo oneKeyGiveData = Util.ToObject<UIFriendNetVo.OneKeyGiveSVo>(json);
                if (oneKeyGiveData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(oneKeyGiveData.result);
                }
                else
                {
                    // An empty id list is still a success: a different tip is shown, and
                    // SetGetStrengStatus loops zero times, so no row events are posted.
                    if (oneKeyGiveData.giveSuccessIds.Count == 0)
                    {
                        UIDialog.Show(Language.text("ui_friend_GetPowerZero"));
                    }
                    else
                    {
                        UIDialog.Show(Language.text("ui_friend_GetPowerMore", oneKeyGiveData.giveSuccessIds.Count));
                    }
                    PureSingleton<UIFriendDataMgr>.instance.giveNum = oneKeyGiveData.giveNum;
                    PureSingleton<UIFriendDataMgr>.instance.SetGetStrengStatus(oneKeyGiveData.giveSuccessIds);
                }
                break;
            case EFriendCmd.FRIEND_SEARCH_PLAYER:
                UIFriendNetVo.FriendSearchPlayerSVo fspVo = Util.ToObject<UIFriendNetVo.FriendSearchPlayerSVo>(json);
                if (fspVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(fspVo.result);
                }
                else
                {
                    // The found player goes straight to the panel through Friend_SearchPlayer and
                    // is not cached in the data manager.
                    MessageCenter.PostMessage(EMessage.Friend_SearchPlayer, fspVo.player);
                }
                break;
            case EFriendCmd.FRIEND_PK:
                CommonResult pkResult = Util.ToObject<CommonResult>(json);
                if (pkResult.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(pkResult.result);
                    break;
                }
                UIDialog.Show("ui_friend_pkSendSuccess");
                break;
            case EFriendCmd.HANDLE_PK:
                CommonResult handleResult = Util.ToObject<CommonResult>(json);
                if (handleResult.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(handleResult.result);
                    break;
                }
                break;
            case EFriendCmd.PUSH_ADD_ASK:
                UIFriendNetVo.PushAddAskSVo pushAsk = Util.ToObject<UIFriendNetVo.PushAddAskSVo>(json);
                // A pushed friend request is appended to the pending list, which posts
                // Friend_Accept_Refresh.
                PureSingleton<UIFriendDataMgr>.instance.AddAccept(pushAsk.askPlayerVo);
                break;
            case EFriendCmd.Push_Removed:
                UIFriendNetVo.PushRemovedSVo pushRemove = Util.ToObject<UIFriendNetVo.PushRemovedSVo>(json);
                PureSingleton<UIFriendDataMgr>.instance.RemoveFriend(pushRemove.removePlayer.playerId);
                break;
            case EFriendCmd.PUSH_REPLY_RESULT:
                UIFriendNetVo.PushReplySVo pushReply = Util.ToObject<UIFriendNetVo.PushReplySVo>(json);
                // isAgree is compared as an int: 1 shows the agree text and any other value shows
                // the reject text.
                UIDialog.Show(Language.text("ui_friend_AddFriendResult",
                    pushReply.rePlayerInfoVo.name,
                    pushReply.isAgree == 1 ? Language.text("ui_friend_Agree") : Language.text("ui_friend_Reject")));
                break;
            case EFriendCmd.PUSH_ADD_FRIEND:
                UIFriendNetVo.PushAddFriendSVo pushAdd = Util.ToObject<UIFriendNetVo.PushAddFriendSVo>(json);
                // A pushed new friend is inserted at the front of the friend list.
                PureSingleton<UIFriendDataMgr>.instance.AddFriend(pushAdd.friendInfo);
                break;
            case EFriendCmd.PUSH_RECIEVE_PK:
                UIFriendNetVo.PushPkSVo pushPK = Util.ToObject<UIFriendNetVo.PushPkSVo>(json);
                // During a battle scene no dialog is shown, so this client sends no HandlePK
                // answer for that invitation.
                if (!battle.HBattleDataMgr.instance.IsBattleScene)
                {
                    UIDialog.ShowTwoBtn(Language.text("ui_friend_pkHandle", pushPK.requestPlayer.name),
                    () =>
                    {
                        UIFriendRequest.HandlePK(pushPK.requestPlayer.playerId, true);
                    },
                    () =>
                    {
                        UIFriendRequest.HandlePK(pushPK.requestPlayer.playerId, false);
                    }, 15);
                }
                break;
            case EFriendCmd.ASSIST_CARD:
                CommonResult assistCardData = Util.ToObject<CommonResult>(json);
                if (assistCardData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(assistCardData.result);
                    break;
                }


                // The reply is parsed only as CommonResult, so the card id is read back from
                // clientJson, the AssistCardCVo that was sent.
                UIFriendNetVo.AssistCardCVo cvo = Util.ToObject<UIFriendNetVo.AssistCardCVo>(clientJson);

                // This writes into the existing MyAssistCard, so GET_MY_ASSIST_CARD must have
                // filled it first.
                PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.cardId = cvo.cardId;
                MessageCenter.PostMessage(EMessage.Friend_AssistCardFinished);

                break;
            case EFriendCmd.GET_ASSIST_CARD:
                UIFriendNetVo.GetAssistCardSVo assistCardData2 = Util.ToObject<UIFriendNetVo.GetAssistCardSVo>(json);

                PureSingleton<UIFriendDataMgr>.instance.SetAssistCardList(assistCardData2.assistList);

                break;
            case EFriendCmd.GET_MY_ASSIST_CARD:
                UIFriendNetVo.GetMyAssistCardSVo myAssistCard = Util.ToObject<UIFriendNetVo.GetMyAssistCardSVo>(json);

                PureSingleton<UIFriendDataMgr>.instance.SetMyAssistCard(myAssistCard);

                break;
            case EFriendCmd.DOWN_MY_ASSIST_CARD:
                CommonResult downAssistCardData = Util.ToObject<CommonResult>(json);
                if (downAssistCardData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(downAssistCardData.result);
                    break;
                }

                // Storing null posts Friend_Assist_GetMyCard, so the panel's OnAssist runs with no
                // card set.
                PureSingleton<UIFriendDataMgr>.instance.SetMyAssistCard (null);

                break;
            case EFriendCmd.GET_ASSIST_REWARD:
                CommonResult assistRewardData = Util.ToObject<CommonResult>(json);
                if (assistRewardData.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(assistRewardData.result);
                    break;
                }

                // Zeroing the money locally makes the panel's reward button send nothing until
                // fresh assist data arrives.
                PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.currFriendMoney = 0;
                MessageCenter.PostMessage(EMessage.Friend_Assist_GetRewardFinished);

                UIDialog.JustShowText("ui_friend_assist_getRewardSuccess");

                break;
        }
    }
}
