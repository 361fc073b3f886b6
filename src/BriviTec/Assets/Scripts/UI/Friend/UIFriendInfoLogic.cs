/*
 * Wires the friend-detail panel's buttons. Close and chat hide the card sub-view and the panel,
 * and chat also opens Chat with the friend's name. Delete asks for confirmation before sending a
 * remove request. The cards button toggles the friend's often-used cards.
 */
using UnityEngine;

public class UIFriendInfoLogic : UIBaseLogic<UIFriendInfoPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            // Hiding the sub-view resets OnShow, so the first cards click after the panel reopens
            // shows the cards instead of hiding them.
            panel.FriendCards.HideView();
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FriendInfo);
        };

        panel.OnChat = delegate(GameObject g)
        {
            panel.FriendCards.HideView();
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FriendInfo);
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Chat, new UIFramework.PanelData(panel.friend.name));
        };

        panel.OnDelete = delegate(GameObject g)
        {
            UIDialog.ShowTwoBtn("ui_friend_DeleteTips", "ui_Confirm", "ui_Cancel", () =>
            {
                UIFriendRequest.RemoveFriend(panel.friend.playerId);
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FriendInfo);
            }, null, 0);
        };

        panel.OnFriendCards = delegate (GameObject g)
        {
            OnGetFriendCard();    
        };
    }

    /// <summary>
    /// Toggle: a visible card view is hidden; otherwise UpdateData shows it and fills it from the
    /// friend's oftenCardList.
    /// </summary>
    void OnGetFriendCard()
    {
        if (panel.FriendCards.OnShow)
        {
            panel.FriendCards.HideView();
            return;
        }
        panel.FriendCards.UpdateData(panel.friend.oftenCardList);
    }
}
