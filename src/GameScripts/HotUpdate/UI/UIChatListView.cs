/*
 * Wraps a looping grid of chat rows in one scroll view. The view keeps its own object list of
 * messages: SetChats replaces it, AddChat appends one, and both rebuild the grid and scroll to the
 * last row. UIChatItem fills a row with the sender's name and the localized content, and shows the
 * expression sprite only when the message has an expression config.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIChatListView
{
    private List<object> chats = new List<object>();

    private LoopGrid<UIChatItem> chatGrid;

    public UIChatListView(GameObject go, UIBasePanel panel)
    {
        chatGrid = new LoopGrid<UIChatItem>(go.FindChild("Grid"), "UI_Common/PART_ChatItem", go.GetComponent<UIScrollView>(), panel);
        chatGrid.SetGridMessage(600, 100);
    }

    public void SetChats(List<UIChatSVo> list)
    {
        chats = ListUtil.ToObjectList(list);
        Refresh();
    }

    public void AddChat(UIChatSVo chat)
    {
        chats.Add(chat);
        Refresh();
    }

    /// <summary>
    /// 刷新并滚到最新一条
    /// </summary>
    private void Refresh()
    {
        chatGrid.ResetData(chats);
        // Max keeps the index at 0 for an empty list instead of -1.
        chatGrid.GotoIndex(Mathf.Max(0, chats.Count - 1));
    }
}

public class UIChatItem : GridPartItem
{
    private UILabel Name;
    private UILabel Content;
    private UISprite Expression;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        Name = go.FindChildComponent<UILabel>("Name");
        Content = go.FindChildComponent<UILabel>("Content");
        Expression = go.FindChildComponent<UISprite>("Expression");
    }

    public override void UpdateItem(object itemData)
    {
        UIChatSVo chat = itemData as UIChatSVo;
        Name.text = chat.name;
        Content.text = chat.LanguageContent;
        ExpressionCfg cfg = chat.expression;
        // The sprite is hidden whenever there is no expression config, so a reused row can't keep
        // an old icon.
        Expression.gameObject.SetActive(cfg != null);
        if (cfg != null)
        {
            Expression.spriteName = cfg.icon;
        }
    }
}
