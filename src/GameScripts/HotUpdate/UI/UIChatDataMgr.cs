/*
 * Holds the client's chat messages and the ordered list of private-chat partners, and posts a
 * red-point check whenever read state may change. SetChatList replaces everything from a full list
 * and AddChat appends one message; both mark the player's own messages as read and add new private
 * partners. The panel reads chatList and FriendList directly and calls SetRead when a partner is
 * picked. The manager registers itself for disposal when it is built, and Dispose empties both
 * collections.
 */
using System.Collections.Generic;

public class UIChatDataMgr : PureSingleton<UIChatDataMgr>, IDispose
{
    public List<UIChatSVo> chatList = new List<UIChatSVo>();

    /// <summary> 私聊对象，按加入顺序 </summary>
    public List<string> FriendList = new List<string>();

    public UIChatDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetChatList(List<UIChatSVo> list)
    {
        chatList = list;
        FriendList.Clear();
        chatList.ForEach(a =>
        {
            // The player's own messages count as read, so they never raise the red point even when
            // they arrive unread.
            a.isRead = a.isRead || a.name == PlayerData.playerVo.name;
            FriendListAdd(a);
        });
        MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
    }

    public void AddChat(UIChatSVo chat)
    {
        chat.isRead = chat.isRead || chat.name == PlayerData.playerVo.name;
        chatList.Add(chat);
        //聊天界面打开时由界面把新的私聊对象加入队列
        MessageCenter.PostMessage(EMessage.Chat_Add, chat);
        FriendListAdd(chat);
        MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
    }

    /// <summary>
    /// 私聊的对方不在队列中时加到队尾，返回是否加入
    /// </summary>
    public bool FriendListAdd(UIChatSVo chat)
    {
        if (chat.channel != ChannelType.Private)
        {
            return false;
        }
        // The partner is whichever side isn't the player: the target when the player sent the
        // message, the sender otherwise.
        return FriendListAdd(chat.name == PlayerData.playerVo.name ? chat.targetPlayerName : chat.name);
    }

    public bool FriendListAdd(string friendName)
    {
        // Repeat names are ignored, so each partner keeps the position where it first appeared.
        if (FriendList.Contains(friendName))
        {
            return false;
        }
        FriendList.Add(friendName);
        return true;
    }

    public bool IsFriendChat(UIChatSVo chat, string friendName)
    {
        return chat.channel == ChannelType.Private && (chat.name == friendName || chat.targetPlayerName == friendName);
    }

    public bool HasUnread(string friendName)
    {
        return chatList.Exists(a => !a.isRead && IsFriendChat(a, friendName));
    }

    public void SetRead(string friendName)
    {
        chatList.FindAll(a => IsFriendChat(a, friendName)).ForEach(a => a.isRead = true);
        MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
    }

    public bool GetRedPoint()
    {
        return chatList.Exists(a => !a.isRead && a.channel == ChannelType.Private);
    }

    public void Dispose()
    {
        // A fresh list leaves untouched any list that was handed to SetChatList and stored here.
        chatList = new List<UIChatSVo>();
        FriendList.Clear();
    }
}
