/*
 * Holds the client's cached friend state (friend list, pending requests, recommendations, give
 * counters and assist-card data), filled by UIFriendReception and read by the friend panels. Each
 * setter or mutator stores the data and then posts a MessageCenter event so open views refresh.
 * Most events carry nothing or just a player id, so listeners read the lists back from this
 * singleton. The constructor registers the instance with DisposeDataMgr, and Dispose drops the
 * lists so they read null until the server sends them again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFriendDataMgr : PureSingleton<UIFriendDataMgr>, IDispose
{
    public UIFriendDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public List<FriendInfo> friendAllList { get; private set; }
    public List<OtherInfoVo> AcceptFriendList
    {
        get
        {
            return acceptFriendList;
        }
        private set { acceptFriendList = value; }
    }
    private List<OtherInfoVo> acceptFriendList;

    public List<OtherInfoVo> RecommendPlayers
    {
        get
        {
            // A null field means no recommendation list has arrived yet: the getter shows the
            // waiting indicator, sends a request and returns null. The reply later fills the field
            // through SetRecommendPlayers, so callers must handle null on first access.
            if (recommendPlayers == null)
            {
                UIWaiting.Show();
                UIFriendRequest.RecommendFriend();
                return null;
            }
            return recommendPlayers;
        }
        private set { recommendPlayers = value; }
    }
    private List<OtherInfoVo> recommendPlayers;

    public int acceptNum;
    public int giveNum;


    public List <UIFriendNetVo.AssistCardVo> AssistCardList = new List<UIFriendNetVo.AssistCardVo>();

    public UIFriendNetVo.GetMyAssistCardSVo MyAssistCard;

    public void SetFriend(UIFriendNetVo.FriendListSVo data)
    {
        // The Friend view is opened only when a list was already cached; the first load, with
        // friendAllList still null, only stores the data.
        bool openView = true;
        if (friendAllList == null) openView = false;
        if (data.friendList != null) data.friendList.Sort((a, b) =>
        {
            // Online friends sort first, and within each group the latest leaveGameTime comes
            // first. Example: online A, offline B left at 100, offline C left at 200 sort to A, C,
            // B.
            if (a.playerInfoVo.isOnline != b.playerInfoVo.isOnline)
                return b.playerInfoVo.isOnline ? 1 : -1;
            return b.playerInfoVo.leaveGameTime.CompareTo(a.playerInfoVo.leaveGameTime);
        });

        friendAllList = data.friendList;
        // A null server list becomes empty so later Find, Insert and Remove calls have a list to
        // work on.
        if (friendAllList == null) friendAllList = new List<FriendInfo>();
        acceptNum = data.acceptNum;
        giveNum = data.giveNum;
        if (openView)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Friend);
        }
    }

    public void SetAcceptList(List<OtherInfoVo> accList)
    {
        AcceptFriendList = accList;
        if (AcceptFriendList == null) AcceptFriendList = new List<OtherInfoVo>();
        MessageCenter.PostMessage(EMessage.Friend_Accept_Refresh);
    }

    public void SetRecommendPlayers(List<OtherInfoVo> recommendPlayers)
    {
        RecommendPlayers = recommendPlayers;
        // Checks the field, not the property, because reading RecommendPlayers while it is null
        // would send another recommend request.
        if (this.recommendPlayers == null) RecommendPlayers = new List<OtherInfoVo>();
        MessageCenter.PostMessage(EMessage.Friend_Recommend_Refresh);
    }

    public void AddFriend(FriendInfo friend)
    {
        // New friends go to the front, ahead of the online/offline order SetFriend applied.
        friendAllList.Insert(0, friend);
        MessageCenter.PostMessage(EMessage.Friend_List_Refresh);
    }

    public void RemoveFriend(long playerID)
    {
        // If no friend matches, Find returns null and Remove(null) removes nothing; the event is
        // posted either way.
        friendAllList.Remove(friendAllList.Find(a => a.playerInfoVo.playerId == playerID));
        MessageCenter.PostMessage(EMessage.Friend_Remove, playerID);
    }
    public bool IsFriend(long playerID)
    {
        return (friendAllList.Find(a => a.playerInfoVo.playerId == playerID)) != null;
    }

    public void AddAccept(OtherInfoVo other)
    {
        AcceptFriendList.Add(other);
        MessageCenter.PostMessage(EMessage.Friend_Accept_Refresh);
    }

    public void RemoveAccept(long playerID)
    {
        AcceptFriendList.Remove(AcceptFriendList.Find(a => a.playerId == playerID));
        MessageCenter.PostMessage(EMessage.Friend_Accept_Remove, playerID);
    }

    public void RemoveRecommendPlayer(long playerID)
    {
        // Reading the property here means that with no cached recommendations this sends a
        // recommend request and returns.
        if (RecommendPlayers == null) return;
        OtherInfoVo other = RecommendPlayers.Find(a => a.playerId == playerID);
        if (other != null)
        {
            RecommendPlayers.Remove(other);
            MessageCenter.PostMessage(EMessage.Friend_Add_SendSuccess, playerID);
        }
    }
    public void SetGetStrengStatus(List<long> ids)
    {
        for (int i = 0; i < ids.Count; i++)
        {
            SetGetStrengStatus(ids[i]);
        }
    }

    public void SetGetStrengStatus(long id)
    {
        // Sets isAcceptStrength on the matching friend and posts one Friend_Give_Streng event per
        // id, so the list overload posts one per id in order.
        friendAllList.Find(a => a.playerInfoVo.playerId == id).isAcceptStrength = true;
        MessageCenter.PostMessage(EMessage.Friend_Give_Streng, id);
    }

    public void Dispose()
    {
        // After this, friendAllList is null, so the next SetFriend only caches the data and does
        // not open the Friend view.
        AcceptFriendList = null;
        friendAllList = null;
        RecommendPlayers = null;
    }

    internal void SetAssistCardList(List<UIFriendNetVo.AssistCardVo> list)
    {
        // The reference is stored as given, so a null list from the server stays null.
        AssistCardList = list;
        MessageCenter.PostMessage(EMessage.Friend_Assist_GetList);

    }

    internal void SetMyAssistCard (UIFriendNetVo.GetMyAssistCardSVo myAssistCard)
    {
        // UIFriendReception also calls this with null after a successful take-down, so
        // MyAssistCard can be null afterwards.
        MyAssistCard = myAssistCard;
        MessageCenter.PostMessage(EMessage.Friend_Assist_GetMyCard);
    }
}
