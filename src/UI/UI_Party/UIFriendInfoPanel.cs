/*
 * Shows one player's profile in a secondary panel. It finds its child widgets by path, hooks up
 * the four button callbacks that are set from outside, and fills the widgets from the OtherInfoVo
 * passed as panel data. Online state decides the icon color and which status marker and
 * offline-time label show. Friendship and the arena rank flag decide which buttons appear. On hide
 * it releases the card view and the icon texture, then asks Unity to unload unused assets.
 */
using UIFramework;
using UnityEngine;

public class UIFriendInfoPanel : UIBasePanel
{
    /// <summary>
    /// The owning logic assigns these callbacks. AddDelegate copies their current values into the
    /// click listeners, so they must be set before AddDelegate runs, and reassigning them later
    /// does not reach the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnFriendCards;
    public UIEventListener.VoidDelegate OnChat;
    public UIEventListener.VoidDelegate OnDelete;

    internal OtherInfoVo friend;

    private GameObject FriendIcon;
    private UITexture IconTexture;
    private GameObject Online;
    private GameObject Offline;
    private UILabel FriendName;
    private UILabel FriendLv;
    private UILabel FriendOfflineTime;
    private UILabel FriendGuild;
    private UILabel VipLv;
    private GameObject FriendCardsBtn;
    private GameObject ChatBtn;
    private GameObject DeleteFriendBtn;

    internal UIFriendCardView FriendCards;

    // 新手引导
    private UILabel Title;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        FriendIcon = GameObjectUtil.FindChildGO(this.transform, "FirendInfor/FriendIcon");
        IconTexture = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "FirendInfor/FriendIcon/IconTexture");
        Online = GameObjectUtil.FindChildGO(this.transform, "FirendInfor/Online");
        Offline = GameObjectUtil.FindChildGO(this.transform, "FirendInfor/Offline");
        FriendName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "FirendInfor/FriendName");
        FriendLv = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "FirendInfor/FriendLv");
        FriendOfflineTime = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "FirendInfor/FriendOfflineTime");
        FriendGuild = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "FirendInfor/FriendGuild");
        VipLv = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "FirendInfor/VipLv");

        FriendCardsBtn = GameObjectUtil.FindChildGO(this.transform, "FriendCardsBtn");
        ChatBtn = GameObjectUtil.FindChildGO(this.transform, "ChatBtn");
        DeleteFriendBtn = GameObjectUtil.FindChildGO(this.transform, "DeleteFriendBtn");

        FriendCards = new UIFriendCardView(GameObjectUtil.FindChildGO(this.transform, "FriendCards"));

        // 新手引导
        Title = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "BJ/Sprite/Label");
    }

    protected override void AddDelegate()
    {
        var _close = GameObjectUtil.FindChildGO(this.transform, "CloseBtn");

        MyEventListener.Get(_close).onClick = OnClose;
        MyEventListener.Get(ChatBtn).onClick = OnChat;
        MyEventListener.Get(DeleteFriendBtn).onClick = OnDelete;
        MyEventListener.Get(FriendCardsBtn).onClick = OnFriendCards;
    }

    public override void InitData(PanelData panelData)
    {
        // The cast throws if the panel data holds anything other than an OtherInfoVo. The friend
        // item opens this view with new PanelData(otherInfo).
        friend = (OtherInfoVo)panelData.data;
        if (friend.isOnline)
        {   // 在线
            ColorUtil.Colour(FriendIcon);
        }
        else
        {
            ColorUtil.Gray(FriendIcon, true);
        }

        bool isFriend = PureSingleton<UIFriendDataMgr>.instance.IsFriend( friend.playerId );
        FriendCardsBtn.SetActive( isFriend || PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank );   // 斗技场上不是好友也能看
        // Chat and delete depend only on the friend check; unlike the card button, they have no
        // arena exception.
        ChatBtn.SetActive(isFriend);
        DeleteFriendBtn.SetActive(isFriend);

        IconTexture.mainTexture = AssetMgr.LoadIcon(friend.icon);
        Online.SetActive(friend.isOnline);
        Offline.SetActive(!friend.isOnline);

        FriendName.text = friend.name;
        FriendLv.text = UIFriendUtil.GetLevelString(friend.level);
        // The offline time text is written even for an online player, but its label is hidden
        // then.
        FriendOfflineTime.gameObject.SetActive(!friend.isOnline);
        FriendOfflineTime.text = UIFriendUtil.GetOutLineString(friend.leaveGameTime);
        FriendGuild.text = UIFriendUtil.GetGuildString(friend.unionName);
        VipLv.text = UIFriendUtil.GetVipLevelString(friend.vipLevel);
    }

    protected override void OnHidePanel()
    {
        if (FriendCards != null)
        {
            FriendCards.Dispose();
        }
        if (IconTexture)
        {
            // Dropping the texture reference first lets Resources.UnloadUnusedAssets below release
            // the icon loaded in InitData.
            IconTexture.mainTexture = null;
        }

        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
