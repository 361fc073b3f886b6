/*
 * Chat panel with three tabs mapped through Channels, a message list, a private-partner list, an
 * expression picker and a delete prompt. Switching tabs sets nowChanne: the private tab rebuilds
 * the partner grid and selects the first partner, while the other tabs clear the selection and
 * filter chatList directly. Selecting a partner marks their messages read and reloads the list.
 * Button handlers are public delegate fields copied into listeners in AddDelegate, so they must be
 * assigned before that runs or the buttons keep the earlier value.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 聊天界面：页签 0 世界（含系统传闻与私聊），1 军团，2 私聊
/// </summary>
public class UIChatPanel : UIBasePanel
{
    /// <summary>
    /// Tab index i maps to Channels[i] and to the button ChannelGroup/Btn_i, so this order has to
    /// match the tab buttons.
    /// </summary>
    static readonly ChannelType[] Channels = { ChannelType.System, ChannelType.Union, ChannelType.Private };

    public UIEventListener.VoidDelegate OnSend;
    public UIEventListener.VoidDelegate OnExpression;
    public UIEventListener.VoidDelegate OnHideExpression;
    public UIEventListener.VoidDelegate OnHideDeleteItem;
    public UIEventListener.VoidDelegate OnDeleteFriendItem;

    internal UIInput Input;
    internal ChannelType nowChanne;
    internal UIChatFriendItem OnSelectItem;
    internal GameObject ExpressionView;
    internal UIChatListView chatListView;
    internal UIGroup ChatGroup;

    private GameObject FriendView;
    private LoopGrid<UIChatFriendItem> friendGrid;
    private GameObject DeleteView;
    private UILabel SystemChat;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        chatListView = new UIChatListView(transform.FindChildGO("ChatList"), this);
        FriendView = transform.FindChildGO("FriendList");
        friendGrid = new LoopGrid<UIChatFriendItem>(FriendView.FindChild("Grid"), "UI_Common/PART_ChatFriend", FriendView.GetComponent<UIScrollView>(), this);
        friendGrid.SetGridMessage(200, 80);
        Input = transform.FindChildComponent<UIInput>("Bottom/Input");
        ExpressionView = transform.FindChildGO("Expression");
        DeleteView = transform.FindChildGO("Delete");
        SystemChat = transform.FindChildComponent<UILabel>("SystemChat/Label");

        GameObject expressionGrid = ExpressionView.FindChild("Grid");
        // One expression item is created for each chat-type expression config, and the grid is
        // then repositioned once.
        BaseCfgHelper<ExpressionCfgHelper, ExpressionCfg>.instance.GetByType(ExpressionType.Chat).ForEach(a => UIExpressionItemUtil.CreateExpressionItem(expressionGrid).UpdateChatType(a, this));
        expressionGrid.GetComponent<UIGrid>().Reposition();
        ExpressionView.SetActive(false);
        DeleteView.SetActive(false);

        List<GameObject> tabs = new List<GameObject>();
        for (int i = 0; i < Channels.Length; i++)
        {
            tabs.Add(transform.FindChildGO("ChannelGroup/Btn_" + i));
        }
        ChatGroup = new UIGroup(tabs, OnChannelChange);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.FindChildGO("Bottom/SendBtn")).onClick = OnSend;
        MyEventListener.Get(transform.FindChildGO("Bottom/ExpressionBtn")).onClick = OnExpression;
        MyEventListener.Get(ExpressionView.FindChild("CloseBg")).onClick = OnHideExpression;
        MyEventListener.Get(DeleteView.FindChild("Bg")).onClick = OnHideDeleteItem;
        MyEventListener.Get(DeleteView.FindChild("SureBtn")).onClick = OnDeleteFriendItem;
    }

    /// <summary>
    /// data 为好友名时打开与其私聊
    /// </summary>
    public override void InitData(PanelData panelData)
    {
        string friendName = panelData == null ? null : panelData.data as string;
        if (string.IsNullOrEmpty(friendName))
        {
            // With no partner given, the group is changed to its current value, so the last tab is
            // kept.
            ChatGroup.Change(ChatGroup.value);
        }
        else
        {
            // The partner joins the list before the switch, so the private tab's refresh has a row
            // for it.
            PureSingleton<UIChatDataMgr>.instance.FriendListAdd(friendName);
            ChatGroup.Change(System.Array.IndexOf(Channels, ChannelType.Private));
            // This selection replaces any first-partner selection made while switching tabs.
            SetSelect(friendName);
        }
        UpdateSystemChat();
    }

    private void OnChannelChange(int index)
    {
        // Set first, because SetSelect and ShowChats both read nowChanne.
        nowChanne = Channels[index];
        FriendView.SetActive(nowChanne == ChannelType.Private);
        if (nowChanne == ChannelType.Private)
        {
            RefreshFriendView();
        }
        else
        {
            OnSelectItem = null;
            ShowChats();
        }
    }

    private void ShowChats()
    {
        UIChatDataMgr mgr = PureSingleton<UIChatDataMgr>.instance;
        switch (nowChanne)
        {
            case ChannelType.Private:
                // With no partner selected the list is empty rather than showing every private
                // message.
                chatListView.SetChats(OnSelectItem == null ? new List<UIChatSVo>() : mgr.chatList.FindAll(a => mgr.IsFriendChat(a, OnSelectItem.FriendName)));
                break;
            case ChannelType.Union:
                chatListView.SetChats(mgr.chatList.FindAll(a => a.channel == ChannelType.Union));
                break;
            default:
                // The default branch covers System and any channel other than Union, private
                // messages included.
                chatListView.SetChats(mgr.chatList.FindAll(a => a.channel != ChannelType.Union));
                break;
        }
    }

    internal void RefreshFriendView()
    {
        RefreshFriendViewNotChange();
        List<string> friends = PureSingleton<UIChatDataMgr>.instance.FriendList;
        // With no partners, SetSelect receives string.Empty.
        SetSelect(friends.Count > 0 ? friends[0] : string.Empty);
    }

    internal void RefreshFriendViewNotChange()
    {
        // Rebuilds the rows without changing the selection.
        friendGrid.ResetData(ListUtil.ToObjectList(PureSingleton<UIChatDataMgr>.instance.FriendList));
    }

    internal void SetSelect(string friendName)
    {
        // Only the private tab keeps a selection, and it can match only a row now in itemList;
        // every other tab forces null.
        OnSelectItem = nowChanne == ChannelType.Private ? friendGrid.itemList.Find(a => a.FriendName == friendName) : null;
        friendGrid.ForeachItem(a => a.SetSelected(a == OnSelectItem));
        if (OnSelectItem != null)
        {
            // SetRead updates the data and posts the red-point check, and the row's mark is
            // cleared to match.
            PureSingleton<UIChatDataMgr>.instance.SetRead(friendName);
            OnSelectItem.SetMark(false);
        }
        // Only the private list depends on the selected partner, so other tabs aren't reloaded.
        if (nowChanne == ChannelType.Private)
        {
            ShowChats();
        }
    }

    internal void SetMark(string friendName)
    {
        // Does nothing when the partner has no row in the grid.
        UIChatFriendItem item = friendGrid.itemList.Find(a => a.FriendName == friendName);
        if (item != null)
        {
            item.SetMark(true);
        }
    }

    internal void ShowDelete(string friendName)
    {
        // Selecting first makes OnSelectItem the row that the prompt concerns.
        SetSelect(friendName);
        DeleteView.SetActive(true);
    }

    internal void HideDelete()
    {
        DeleteView.SetActive(false);
    }

    /// <summary>
    /// 传闻：最新一条系统消息
    /// </summary>
    internal void UpdateSystemChat()
    {
        // FindLast takes the newest system message by list order; with none the label is cleared.
        UIChatSVo chat = PureSingleton<UIChatDataMgr>.instance.chatList.FindLast(a => a.channel == ChannelType.System);
        SystemChat.text = chat == null ? string.Empty : chat.LanguageContent;
    }

    protected override void OnHidePanel()
    {
        // Both pop-ups are closed so the panel reopens without them showing.
        ExpressionView.SetActive(false);
        HideDelete();
        base.OnHidePanel();
    }
}
