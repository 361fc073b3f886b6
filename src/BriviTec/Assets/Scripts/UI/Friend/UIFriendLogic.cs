/*
 * Connects the friend panel to the server and the data manager. AddObserver and RemoveObserver
 * subscribe and unsubscribe the same handlers, and the button delegates send requests through
 * UIFriendRequest. Replies reach UIFriendDataMgr, whose events these handlers turn into view
 * updates: hiding one row, refreshing counters or redrawing a tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFriendLogic : UIBaseLogic<UIFriendPanel>
{
    protected override void InitPanel()
    {
        // Each subscription needs its matching entry in RemoveObserver; a handler left out there
        // would keep receiving events after the panel is closed.
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Friend_Accept_Refresh, OnAcceptRefresh);
            MessageCenter.AddMessage(EMessage.Friend_Recommend_Refresh, OnRecommendRefresh);
            MessageCenter.AddMessage<OtherInfoVo>(EMessage.Friend_SearchPlayer, OnSearchPlayer);
            MessageCenter.AddMessage<long>(EMessage.Friend_Accept_Remove, OnReplySuccess);
            MessageCenter.AddMessage<long>(EMessage.Friend_Add_SendSuccess, OnAddSendSuccess);
            MessageCenter.AddMessage(EMessage.Friend_List_Refresh, OnFriendListRefresh);
            MessageCenter.AddMessage<long>(EMessage.Friend_Give_Streng, OnGiveStreng);
            MessageCenter.AddMessage<long>(EMessage.Friend_Remove, OnRemove);

            MessageCenter.AddMessage(EMessage.Friend_Assist_GetMyCard, panel.OnAssist);
            MessageCenter.AddMessage(EMessage.Friend_AssistCardFinished, panel.RefreshAssistCard);
            MessageCenter.AddMessage(EMessage.Friend_Assist_GetRewardFinished, panel.RefreshAssist);
        };

        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Friend_Accept_Refresh, OnAcceptRefresh);
            MessageCenter.RemoveMessage(EMessage.Friend_Recommend_Refresh, OnRecommendRefresh);
            MessageCenter.RemoveMessage<OtherInfoVo>(EMessage.Friend_SearchPlayer, OnSearchPlayer);
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Accept_Remove, OnReplySuccess);
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Add_SendSuccess, OnAddSendSuccess);
            MessageCenter.RemoveMessage(EMessage.Friend_List_Refresh, OnFriendListRefresh);
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Give_Streng, OnGiveStreng);
            MessageCenter.RemoveMessage<long>(EMessage.Friend_Remove, OnRemove);

            MessageCenter.RemoveMessage(EMessage.Friend_Assist_GetMyCard, panel.OnAssist);
            MessageCenter.RemoveMessage(EMessage.Friend_AssistCardFinished, panel.RefreshAssistCard);
            MessageCenter.RemoveMessage(EMessage.Friend_Assist_GetRewardFinished, panel.RefreshAssist);
        };
        panel.OnRefresh = delegate(GameObject g)
        {
            // Refresh always asks the server again, unlike the RecommendPlayers getter, which only
            // requests when nothing is cached. The reply arrives as Friend_Recommend_Refresh.
            UIWaiting.Show();
            UIFriendRequest.RecommendFriend();
        };

        panel.OnSearch = delegate(GameObject g)
        {
            // Empty text shows a tip and sends nothing; whitespace-only text still goes to the
            // server.
            if (string.IsNullOrEmpty(panel.SearchInput.value))
            {
                UIDialog.Show("ui_friend_SearchNameEmpty");
                return;
            }
            UIWaiting.Show();
            UIFriendRequest.SearchPlayer(panel.SearchInput.value);
        };

        panel.OnSendAll = delegate(GameObject g)
        {
            UIWaiting.Show();
            UIFriendRequest.OneKeyGivePower();
        };

        panel.OnGetReward = delegate(GameObject g)
        {
            // The reward is requested only when the cached assist card reports friend money above
            // zero, so MyAssistCard must have been loaded first.
            if (PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.currFriendMoney > 0)
            {
                UIFriendRequest.GetAssistReward();
            }

        };
        panel.OnSelectCard = delegate(GameObject g)
        {

            // Card selection opens the GuildMyPiece view with false as its PanelData.
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildMyPiece, new UIFramework.PanelData(false));
        };
    }

    void OnRemove(long playerId)
    {
        // The removed friend's row is hidden rather than the list being rebuilt, then the friend
        // count text is updated.
        panel.friendListView.SetItemHide(playerId);
        panel.UpdateFriendNum();
    }

    void OnGiveStreng(long playerId)
    {
        // The reception stores the new giveNum before posting this event, so the counter update
        // sees it.
        panel.friendListView.SetItemGetPower(playerId);
        panel.UpdateGiveAndSendNum();
    }

    void OnFriendListRefresh()
    {
        // Redraws whichever tab is current by passing viewType as an int.
        panel.UpdateData((int)panel.viewType);
    }

    void OnAddSendSuccess(long playerId)
    {
        // After a request is sent, that player's row is hidden from the recommendation list.
        panel.friendListView.SetItemHide(playerId);
    }

    void OnReplySuccess(long player)
    {
        // RemoveAccept has already dropped the answered request, so the marker stays on only while
        // other requests remain.
        panel.Btn_AppMark.SetActive( PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count > 0);
        panel.friendListView.SetItemHide(player);
        panel.UpdateListNum();
    }

    void OnSearchPlayer(OtherInfoVo other)
    {
        // The single search result is shown as a one-item list in the RecommendFriend mode.
        panel.friendListView.UpdateData(new List<OtherInfoVo>() { other }, UIFriendView.RecommendFriend);
    }
    void OnAcceptRefresh()
    {
        panel.RefreshData();
    }
    void OnRecommendRefresh()
    {
        // Redraws with view type 1 rather than the current viewType.
        panel.UpdateData(1);
    }
}
