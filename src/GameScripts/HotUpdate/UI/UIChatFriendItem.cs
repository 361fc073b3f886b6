/*
 * One row in the private-chat partner grid, showing a partner's name and an unread mark. Clicking
 * the row selects that partner in the owning UIChatPanel, and its delete button opens the delete
 * prompt for that partner. UpdateItem sets FriendName again whenever the grid reuses the row.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 私聊对象列表中的一项
/// </summary>
public class UIChatFriendItem : GridPartItem
{
    internal string FriendName;

    private UILabel Name;
    private GameObject Mark;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        Name = go.FindChildComponent<UILabel>("Name");
        Mark = go.FindChild("mark");
        UIChatPanel panel = parent as UIChatPanel;
        // FriendName is read when the click happens, so a reused row reports the partner it shows
        // now.
        MyEventListener.Get(go).onClick = g => panel.SetSelect(FriendName);
        MyEventListener.Get(go.FindChild("DeleteBtn")).onClick = g => panel.ShowDelete(FriendName);
    }

    public override void UpdateItem(object itemData)
    {
        FriendName = itemData as string;
        Name.text = FriendName;
        SetMark(PureSingleton<UIChatDataMgr>.instance.HasUnread(FriendName));
    }

    internal void SetMark(bool show)
    {
        Mark.SetActive(show);
    }

    internal void SetSelected(bool selected)
    {
        UIGroupUnit.ShowSelected(go, selected);
    }
}
