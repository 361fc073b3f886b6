/*
 * Holds the data and the view for one row of the friend list grid. UIFriendItemData wraps either a
 * FriendInfo or a bare OtherInfoVo, together with the tab it belongs to. UpdateItem picks
 * whichever one is set and forwards it to the matching UpdateData overload. The tab decides which
 * of the two buttons show, their labels, and what request each click sends. The shared part then
 * fills in name, icon, title frame, level and online state, and clicking the icon opens the
 * profile panel for the row's current otherInfo.
 */
using System;
using UIFramework;
using UnityEngine;

public class UIFriendItemData
{
    public FriendInfo info;
    public OtherInfoVo otherInfo;
    public UIFriendView viewType;

    /// <summary>
    /// Each instance sets only one of info and otherInfo, and UpdateItem checks info first.
    /// </summary>
    public UIFriendItemData(FriendInfo friend, UIFriendView viewType)
    {
        info = friend;
        this.viewType = viewType;
    }
    public UIFriendItemData(OtherInfoVo other, UIFriendView viewType)
    {
        otherInfo = other;
        this.viewType = viewType;
    }

}

public class UIFriendItem : GridPartItem, IDispose
{
    private UITexture IconTexture;
    private UITexture TeamTitleBox;
    private GameObject Online;
    private GameObject Offline;
    private UILabel FriendName;
    private UILabel FriendLv;
    private UILabel FriendOfflineTime;

    private GameObject Btn1;
    private UILabel Btn1Lab;

    private GameObject Btn2;
    private UILabel Btn2Lab;

    private GameObject friendIcon;

    internal FriendInfo friend;
    internal OtherInfoVo otherInfo;

    public UIFriendItem()
    {
    }

    public UIFriendItem(GameObject go, int index)
    {
        OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        friendIcon = GameObjectUtil.FindChild(go, "FirendInfor/FriendIcon");
        // The handler reads the otherInfo field at click time, so it follows whatever row data the
        // item was last bound to.
        MyEventListener.Get(friendIcon).onClick = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.FriendInfo, new PanelData(otherInfo));
        };

        IconTexture = go.transform.Find("FirendInfor/FriendIcon/IconTexture").GetComponent<UITexture>();
        TeamTitleBox = GameObjectUtil.FindChildComponent<UITexture>(go, "FirendInfor/FriendIcon/TeamTitleBox");
        Online = GameObjectUtil.FindChild(go, "FirendInfor/Online");
        Offline = GameObjectUtil.FindChild(go, "FirendInfor/Offline");
        FriendName = go.transform.Find("FirendInfor/FriendName").GetComponent<UILabel>();
        FriendLv = go.transform.Find("FirendInfor/FriendLv").GetComponent<UILabel>();
        FriendOfflineTime = go.transform.Find("FirendInfor/FriendOfflineTime").GetComponent<UILabel>();

        Btn1 = GameObjectUtil.FindChild(go, "Btn1");
        Btn1Lab = Btn1.transform.Find("Label").GetComponent<UILabel>();
        // Renaming the buttons with the item index gives each row distinct names, such as
        // Guide_FriendItem0_Btn1 for index 0.
        Btn1.name = string.Format("Guide_FriendItem{0}_Btn1", index);

        Btn2 = GameObjectUtil.FindChild(go, "Btn2");
        Btn2Lab = Btn2.transform.Find("Label").GetComponent<UILabel>();
        Btn2.name = string.Format("Guide_FriendItem{0}_Btn2", index);
    }

    public override void UpdateItem(object itemData)
    {
        UIFriendItemData data = itemData as UIFriendItemData;
        // The icon turns gray when the wrapped player is offline, whichever of the two fields
        // carries that player; a row with neither field set is shown in color.
        if ((data.info != null && !data.info.playerInfoVo.isOnline) || (data.otherInfo != null && !data.otherInfo.isOnline))
        {   // 离线
            ColorUtil.Gray(friendIcon, true);
            friendIcon.GetComponent<BoxCollider>().enabled = true;  // 离线状态,头像要可以点击
        }
        else
        {
            ColorUtil.Colour(friendIcon);
        }

        if (data.info != null)
        {
            UpdateData(data.info, data.viewType);
        }
        else if (data.otherInfo != null)
        {
            UpdateData(data.otherInfo, data.viewType);
        }
    }

    public void UpdateData(OtherInfoVo data, UIFriendView viewType)
    {
        otherInfo = data;
        // Cleared here so that a row bound from a bare OtherInfoVo keeps no FriendInfo from an
        // earlier binding; the FriendInfo overload sets it again afterwards.
        friend = null;
        switch (viewType)
        {
            case UIFriendView.MyApplication:
                Btn1.SetActive(true);
                Btn2.SetActive(true);
                Btn1.transform.localPosition = UIFriendUtil.FriendBtnLeft;
                Btn1Lab.text = Language.text("ui_friend_Reject");
                Btn2Lab.text = Language.text("ui_friend_Agree");
                // Click handlers are reassigned on each update, replacing those from the previous
                // binding rather than adding to them.
                MyEventListener.Get(Btn1).onClick = delegate (GameObject g)
                {
                    UIFriendRequest.RefuseRequest(data.playerId);
                };
                MyEventListener.Get(Btn2).onClick = delegate (GameObject g)
                {
                    UIFriendRequest.AgreeRequest(data.playerId);
                };
                break;
            case UIFriendView.RecommendFriend:
                Btn1.SetActive(false);
                FriendInfo friendInfo = PureSingleton<UIFriendDataMgr>.instance.friendAllList.Find(a => a.playerInfoVo.playerId == data.playerId);
                // The add button shows only when the player is not already in friendAllList.
                Btn2.SetActive(friendInfo == null);
                Btn2Lab.text = Language.text("ui_friend_AddSend");
                MyEventListener.Get(Btn2).onClick = delegate (GameObject g)
                {
                    UIFriendRequest.SendRequest(data.playerId);
                };
                break;
            case UIFriendView.MyFriend:
                Btn2Lab.text = Language.text("ui_friend_PowerSend");
                Btn1Lab.text = Language.text("ui_friend_fight");
                Btn2.SetActive(true);
                // Fight needs both sides at level 15 or higher, so a level 20 friend with a level
                // 14 player hides the button.
                Btn1.SetActive(otherInfo.level >= 15 && PlayerData.playerVo.level >= 15);
                MyEventListener.Get(Btn1).onClick = delegate (GameObject g)
                {
                    UIFriendRequest.FriendPK(friend.playerInfoVo.playerId);
                };
                MyEventListener.Get(Btn2).onClick = delegate (GameObject g)
                {
                    // When isAcceptStrength is true the click does nothing, which matches the gray
                    // state set by SetPowerGray.
                    if (friend.isAcceptStrength) return;
                    UIFriendRequest.GiveStreng(data.playerId);
                };
                break;
            default:
                // An unknown tab logs and returns before the shared fields below, leaving the
                // labels from the previous binding.
                OutLog.Log("----- Error. Type not exist ----- type = " + viewType + " -----");
                return;
        }

        FriendName.text = data.name;
        IconTexture.mainTexture = AssetMgr.LoadIcon(data.icon);
        TeamTitleBox.mainTexture = AssetMgr.LoadTexture(data.title);
        Online.SetActive(data.isOnline);
        Offline.SetActive(!data.isOnline);
        FriendLv.text = UIFriendUtil.GetLevelString(data.level);
        FriendOfflineTime.gameObject.SetActive(!data.isOnline);
        FriendOfflineTime.text = UIFriendUtil.GetOutLineString(data.leaveGameTime);

        // Resets Btn2 to color on every binding, so an item reused for another row does not keep
        // an earlier gray. The FriendInfo overload grays it again when needed.
        ColorUtil.Colour(Btn2);
    }

    public void UpdateData(FriendInfo data, UIFriendView viewType)
    {
        // This must run before friend is assigned, because the called overload clears friend.
        UpdateData(data.playerInfoVo, viewType);
        friend = data;
        if (friend.isAcceptStrength)
        {
            SetPowerGray();
        }
    }

    public void SetPowerGray()
    {
        ColorUtil.Gray(Btn2, true);
    }

    public void Dispose()
    {
        if (IconTexture)
        {
            IconTexture.mainTexture = null;
        }
    }
}
