/*
 * Runs the friend screen, which has four tabs: my friends, find friends, applications and assist.
 * OnBindPanelElements builds the tab buttons and the four content objects in the same order. A tab
 * index therefore picks both the content object to show and, cast to UIFriendView, the data to
 * load. OnFriendClassChange shows that content and feeds the shared list view from
 * UIFriendDataMgr; for the assist tab it hides the list and draws the assist card and coin
 * progress instead. RefreshData re-applies the current tab so the view picks up new data.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIFriendPanel : UIBasePanel
{
    /// <summary>
    /// These must be set from outside before AddDelegate runs, because it copies their values into
    /// the click listeners.
    /// </summary>
    public UIEventListener.VoidDelegate OnSendAll;
    public UIEventListener.VoidDelegate OnRefresh;
    public UIEventListener.VoidDelegate OnSearch;
    public UIEventListener.VoidDelegate OnGetReward;
    public UIEventListener.VoidDelegate OnSelectCard;

    internal UIFriendListView friendListView;

    /// <summary> 按钮数组 </summary>
    private UIGroup FriendClassGroup;

    private UILabel FriendNum;
    private UILabel GetPowerNum;
    private UILabel SendNum;
    private PartCardItem CardItem;

    internal UIInput SearchInput;

    private UILabel ListMaxNum;

    // 新手引导
    internal GameObject Btn_AppMark;

    private List<GameObject> FriendClassList = new List<GameObject>();

    internal UIFriendView viewType;

    //助战
    private UILabel GetFriCoin;
    private UILabel CanGetCoin;
    private UISprite CanGetPro;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        friendListView = new UIFriendListView(base.transform.Find("Panel").gameObject);
        Transform FriendClassButton = base.transform.Find("FriendClassif");
        List<GameObject> FriendClassButList = new List<GameObject>();
        // Expects every child of FriendClassif to be named Guide_Friend_TapBtn_ followed by its
        // index from 0. A missing name makes Find return null, and the .gameObject access then
        // throws.
        for (int a = 0; a < FriendClassButton.childCount; a++)
        {
            var b = FriendClassButton.Find("Guide_Friend_TapBtn_" + a).gameObject;

            FriendClassButList.Add(b);
        }
        // The last tab button, the assist tab, shows only when the battle assist module flag is
        // Open.
        FriendClassButList[FriendClassButList.Count - 1].SetActive(BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.UI_Battle_Assist, false) == OpenFlag.Open);
        Btn_AppMark = FriendClassButton.Find("Guide_Friend_TapBtn_2/mark").gameObject;
        FriendClassGroup = new UIGroup(FriendClassButList, OnFriendClassChange, OnFirendClassClick);

        // Content objects are added in tab order, so indices 0 to 3 line up with the tab buttons
        // and with the index 3 used by OnAssist.
        Transform transform = base.transform.Find("FriendClass/MyFriends");
        FriendClassList.Add(transform.gameObject);
        FriendNum = transform.Find("FriendsNum/Label").GetComponent<UILabel>();
        GetPowerNum = transform.Find("GetPowerNum").GetComponent<UILabel>();
        SendNum = transform.Find("SendNum").GetComponent<UILabel>();

        transform = base.transform.Find("FriendClass/FindsFriends");
        FriendClassList.Add(transform.gameObject);
        SearchInput = transform.Find("SearchInput").GetComponent<UIInput>();

        transform = base.transform.Find("FriendClass/ApplicationList");
        FriendClassList.Add(transform.gameObject);
        ListMaxNum = transform.Find("ListMaxNum").GetComponent<UILabel>();

        transform = base.transform.Find("FriendClass/MyZhuZhan");
        FriendClassList.Add(transform.gameObject);
        GetFriCoin = GameObjectUtil.FindChildComponent<UILabel>(transform, "GetFriCoin");
        CanGetCoin = GameObjectUtil.FindChildComponent<UILabel>(transform, "MyZhuZhan/GetFriCoinNum/Label");
        CanGetPro = GameObjectUtil.FindChildComponent<UISprite>(transform, "MyZhuZhan/GetFriCoinNum/Jindutiao");
        CardItem = new PartCardItem(GameObjectUtil.FindChildGO(transform, "MyZhuZhan/Grid/PART_Card"));
    }

    private bool OnFirendClassClick(int index)
    {
        // For the assist tab this sends the request for the player's assist card and returns
        // false; every other tab returns true. The result goes back to UIGroup.
        switch ((UIFriendView)index)
        {
            case UIFriendView.Assist:
                UIFriendRequest.GetMyAssistCard();
                return false;
            default:
                return true;
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("FriendClass/MyFriends/SendAllBtn").gameObject).onClick = OnSendAll;
        MyEventListener.Get(transform.Find("FriendClass/FindsFriends/RefreshBtn").gameObject).onClick = OnRefresh;
        MyEventListener.Get(transform.Find("FriendClass/FindsFriends/SearchBtn").gameObject).onClick = OnSearch;
        MyEventListener.Get(transform.Find("FriendClass/MyZhuZhan/GetAllBtn").gameObject).onClick = OnGetReward;
        MyEventListener.Get(transform.Find("FriendClass/MyZhuZhan/MyZhuZhan/GetAllBtn").gameObject).onClick = OnSelectCard;
    }

    private void OnFriendClassChange(int index)
    {
        for (int a = 0; a < FriendClassList.Count; a++)
        {
            // Only the content object at index is shown; an index past the end of the list hides
            // all four.
            FriendClassList[a].SetActive(a == index);
        }
        viewType = (UIFriendView)index;

        switch (viewType)
        {
            case UIFriendView.MyFriend:
                friendListView.UpdateData(PureSingleton<UIFriendDataMgr>.instance.friendAllList, viewType);  // 根据获取好友列表协议
                UpdateGiveAndSendNum();
                UpdateFriendNum();
                break;
            case UIFriendView.RecommendFriend:
                // Null means the list has not arrived yet, so the grid is emptied and the method
                // returns before the scroll position is reset.
                if (PureSingleton<UIFriendDataMgr>.instance.RecommendPlayers == null)
                {
                    friendListView.WaitToUpdate();
                    return;
                }
                friendListView.UpdateData(PureSingleton<UIFriendDataMgr>.instance.RecommendPlayers, viewType);    // 根据推荐好友列表协议
                break;
            case UIFriendView.MyApplication:
                if (PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList == null)
                {
                    friendListView.WaitToUpdate();
                    return;
                }
                friendListView.UpdateData(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList, viewType);    // 根据申请好友列表协议
                // Returns instead of breaking, so this tab also skips the scroll reset below.
                UpdateListNum();
                return;
            case UIFriendView.Assist:
                RefreshAssist();
                RefreshAssistCard();
                // Hides the list object; a later UpdateData on the list view activates it again
                // through UpdateList.
                friendListView.HideView();
                break;
            default:
                break;
        }
        ScrollViewUtil.ResetPositionToTop(friendListView.go.GetComponent<UIScrollView>());  // 重置列表. 切换标签的时候,列表移回头部
    }

    internal void RefreshAssist()
    {
        GetFriCoin.text = Language.text("UI_Fri_ZZ_suodebi", PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.currFriendMoney);
        CanGetCoin.text = TextUtil.GetProgressText(PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.friendMoneyLimit, WorldRule.friend_money_limit_days, false);
        // The float cast avoids integer division: with friendMoneyLimit 3 and
        // friend_money_limit_days 10, the bar fills to 0.3 instead of 0.
        CanGetPro.fillAmount = PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.friendMoneyLimit / (float)WorldRule.friend_money_limit_days;
    }

    internal void RefreshAssistCard()
    {
        // Looks up the full card for the stored assist card id in UICardDataMgr and hands it to
        // the card item.
        CardItem.UpdateItem(PureSingleton<UICardDataMgr>.instance.GetCard(PureSingleton<UIFriendDataMgr>.instance.MyAssistCard.cardId));
    }

    internal void RefreshData()
    {
        // Re-running the change for the current tab reloads its data from UIFriendDataMgr without
        // the player switching tabs.
        FriendClassGroup.Change(FriendClassGroup.value);
        // 新手引导,小红点
        List<OtherInfoVo> acceptList = PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList;
        // The mark on the application tab shows only while there are pending applications.
        Btn_AppMark.SetActive(acceptList != null && acceptList.Count > 0);
    }

    internal void UpdateData(int viewType)
    {
        FriendClassGroup.Change(viewType);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
    }

    /// <summary>
    /// 设置接受列表的最大值为?/?
    /// </summary>
    internal void UpdateListNum()
    {
        // This throws if AcceptFriendList is still null; OnFriendClassChange calls it only after
        // its null check.
        ListMaxNum.text = UIFriendUtil.GetAcceptString(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count);
    }
    /// <summary>
    /// 设置好友数量最大值为?/?
    /// </summary>
    internal void UpdateFriendNum()
    {
        FriendNum.text = UIFriendUtil.GetFriendNumString(PureSingleton<UIFriendDataMgr>.instance.friendAllList.Count);
    }

    /// <summary>
    /// 设置给予人数和赠送人数
    /// </summary>
    internal void UpdateGiveAndSendNum()
    {
        GetPowerNum.text = UIFriendUtil.GetPowerNumString(PureSingleton<UIFriendDataMgr>.instance.acceptNum);
        SendNum.text = UIFriendUtil.GetSendNumString(PureSingleton<UIFriendDataMgr>.instance.giveNum);
    }

    protected override void OnHidePanel()
    {
        if (friendListView != null)
        {
            // Disposing the list view releases its grid before the base hide and the asset unload.
            friendListView.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    internal void OnAssist()
    {
        // Index 3 is the assist content object, the fourth one added in OnBindPanelElements.
        FriendClassGroup.Change(3);
    }
}
