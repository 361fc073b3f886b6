/*
 * Wires the chat panel's buttons and incoming-message handling. InitPanel assigns the send,
 * expression toggle and friend deletion delegates, plus observer delegates that subscribe and
 * unsubscribe OnAddChat for Chat_Add messages, so it receives messages only between those two
 * calls. OnAddChat routes each message to the visible list, the friend list, an unread mark or the
 * system area.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIChatLogic : UIBaseLogic<UIChatPanel>
{

    protected override void InitPanel()
    {
        // Checks run in a fixed order: empty input, then the union channel without a union
        // (unionId 0), then the private channel with no friend selected, then the send check
        // against server time. Only after all of them pass is the message sent.
        panel.OnSend = delegate( GameObject g )
        {
            if( string.IsNullOrEmpty( panel.Input.value ) )
            {
                UIDialog.Show( "ui_chat_ValueIsEmpty" );
                return;
            }
            if( panel.nowChanne == ChannelType.Union && PlayerData.playerVo.unionId == 0 )
            {
                UIDialog.Show( "ui_chat_UnhaveGuild" );
                return;
            }
            if( panel.nowChanne == ChannelType.Private && panel.OnSelectItem == null )
            {
                UIDialog.Show( "ui_chat_NotSelectFriend" );
                return;
            }
            if( !UIChatUtil.CheckSend( TimerUtils.GetServerTime() ) )
            {
                return;
            }
            // The target name is empty unless a friend is selected, whatever the channel.
            if( panel.OnSelectItem == null )
            {
                UIChatRequest.SendChat( panel.nowChanne, panel.Input.value, string.Empty );
            }
            else
            {
                UIChatRequest.SendChat( panel.nowChanne, panel.Input.value, panel.OnSelectItem.FriendName );
            }

            // Cleared only after a send, so a blocked message keeps its text in the input.
            panel.Input.value = string.Empty;
        };

        panel.OnExpression = delegate( GameObject g )
        {
            panel.ExpressionView.ContraryActive();
        };

        panel.OnHideExpression = delegate( GameObject g )
        {
            panel.ExpressionView.ContraryActive();
        };
        panel.OnHideDeleteItem = delegate( GameObject g )
        {
            panel.HideDelete();
        };

        panel.OnDeleteFriendItem = delegate( GameObject g )
        {
            // The friend is removed by name, and the selection is cleared before the view is
            // rebuilt.
            PureSingleton<UIChatDataMgr>.instance.FriendList.Remove( panel.OnSelectItem.FriendName );
            panel.OnSelectItem = null;
            panel.RefreshFriendView();
            panel.HideDelete();

        };
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage<UIChatSVo>( EMessage.Chat_Add, OnAddChat );
        };

        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage<UIChatSVo>( EMessage.Chat_Add, OnAddChat );
        };
    }

    /// <summary>
    /// A message in the current channel is marked read and shown. For the private channel this
    /// holds only when the selected friend is its sender or its target.
    /// </summary>
    private void OnAddChat(UIChatSVo chat)
    {
        //是否是当前的频道
        if( chat.channel == panel.nowChanne && ( chat.channel != ChannelType.Private || ( panel.OnSelectItem != null && (panel.OnSelectItem.FriendName == chat.name 
                || panel.OnSelectItem.FriendName == chat.targetPlayerName))))
        {
            chat.isRead = true;
            panel.chatListView.AddChat(chat);
        }
        else if( chat.channel == ChannelType.Private )
        {
            //是否是当前好友队列
            if( panel.ChatGroup.value == 0 )
            {
                panel.chatListView.AddChat( chat );
            }
            // When the sender becomes a new friend entry, the list is rebuilt and the previous
            // selection is restored by name, or with an empty name when nothing was selected.
            if( PureSingleton<UIChatDataMgr>.instance.FriendListAdd( chat ) )
            {
                //从队尾添加新的好友
                var selectName = string.Empty;
                if( panel.OnSelectItem != null )
                {
                    selectName = panel.OnSelectItem.FriendName;
                }
                panel.RefreshFriendViewNotChange();
                panel.SetSelect( selectName );
            }
            else
            {
                // For an existing friend, the mark goes on the other party: the target when the
                // player sent the message, otherwise the sender.
                if( chat.name.CompareTo( PlayerData.playerVo.name ) == 0 )
                {
                    panel.SetMark( chat.targetPlayerName );
                }
                else
                {
                    panel.SetMark( chat.name );
                }
            }
        }
        // Checked separately from the branches above, so a system message in the current channel
        // is both appended and pushed to the system area.
        if( chat.channel == ChannelType.System )
        {
            //传闻
            panel.UpdateSystemChat();
        }
    }
}
