/*
 * Static senders for the friend commands. Each builds the request object its command needs, if
 * any, and passes it to GameSocket with the FRIEND module and an EFriendCmd code. All but FriendPK
 * and HandlePK show UIWaiting first, and UIFriendReception hides it when a reply is processed
 * outside the startup phase.
 */
using UnityEngine;
using System;

public class UIFriendRequest
{
    public static void GetFriendList()
    {
        UIWaiting.Show();
        // The reply goes to SetFriend, which opens the Friend view only if a list was cached
        // before.
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_LIST);
    }

    public static void RemoveFriend(Int64 playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendRemoveCVo cVo = new UIFriendNetVo.FriendRemoveCVo();
        cVo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_REMOVE, cVo);
    }

    public static void RecommendFriend()
    {
        UIWaiting.Show();
        // The reply replaces RecommendPlayers and posts Friend_Recommend_Refresh.
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_RECOMMEND);
    }
    public static void AcceptFriend()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.WAIT_ACCEPT_LIST);
    }
    public static void GiveStreng(Int64 playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendGiveStrengthCVo cVo = new UIFriendNetVo.FriendGiveStrengthCVo();
        cVo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_GIVE_STRENGTH, cVo);
    }
    public static void SearchPlayer(String playerName)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendSearchPlayerCVo cVo = new UIFriendNetVo.FriendSearchPlayerCVo();
        cVo.playerName = playerName;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_SEARCH_PLAYER, cVo);
    }
    /// <summary>
    /// Accepting and refusing share the REPLY_ASK command and differ only in the agree flag.
    /// </summary>
    public static void AgreeRequest(Int64 playerID)
    {
        ReplyAsk(playerID, true);
    }
    public static void RefuseRequest(Int64 playerID)
    {
        ReplyAsk(playerID, false);
    }
    static void ReplyAsk(Int64 playerID, Boolean agree)
    {
        UIWaiting.Show();
        UIFriendNetVo.ReplyAskCVo cVo = new UIFriendNetVo.ReplyAskCVo();
        cVo.playerId = playerID;
        cVo.agree = agree;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.REPLY_ASK, cVo);
    }
     
    public static void SendRequest(Int64 playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendAddCVo cVo = new UIFriendNetVo.FriendAddCVo();
        cVo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_ADD, cVo);
    }
    public static void OneKeyGivePower()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.ONEKEY_GIVE);
    }
    /// <summary>
    /// Sent without the waiting indicator; the reply only shows a tip or an error.
    /// </summary>
    public static void FriendPK(Int64 playerID)
    {
        UIFriendNetVo.FriendPkCVo cVo = new UIFriendNetVo.FriendPkCVo();
        cVo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_PK, cVo);
    }
    /// <summary>
    /// Answers a PK invitation; the reception's PUSH_RECIEVE_PK dialog calls this with true or
    /// false.
    /// </summary>
    public static void HandlePK(Int64 playerId, bool wasOK)
    {
        UIFriendNetVo.HandlePkCVo cVo = new UIFriendNetVo.HandlePkCVo();
        cVo.playerId = playerId;
        cVo.isAccept = wasOK;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.HANDLE_PK, cVo);
    }

    public static void AssistCard(Int64 card)
    {
        UIWaiting.Show();
        UIFriendNetVo.AssistCardCVo cVo = new UIFriendNetVo.AssistCardCVo();
        cVo.cardId = card;
        // Only this send passes the extra true argument, and the ASSIST_CARD reply handler reads
        // the card id from clientJson instead of the server reply.
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.ASSIST_CARD, cVo, true);
    }

    public static void GetAssistCard()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.GET_ASSIST_CARD);
    }

    public static void GetMyAssistCard()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.GET_MY_ASSIST_CARD);
    }


    /// <summary>
    /// On success the reception stores a null MyAssistCard.
    /// </summary>
    public static void DownMyAssistCard()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.DOWN_MY_ASSIST_CARD);
    }


    /// <summary>
    /// On success the reception sets currFriendMoney to zero, so the panel's reward button sends
    /// nothing more until new data arrives.
    /// </summary>
    public static void GetAssistReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.GET_ASSIST_REWARD);
    }
}
