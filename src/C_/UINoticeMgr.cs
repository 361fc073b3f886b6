/*
 * Plays scrolling notice messages one at a time. StartShow opens the notice panel directly when it
 * isn't shown, otherwise queues the message; the panel calls DoNext after a message finishes its
 * loops, which opens the next queued message or hides the panel once the queue is empty.
 */
using System;
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 界面滚动消息管理器
/// </summary>
public class UINoticeMgr : PureSingleton<UINoticeMgr>
{
    Queue<UIChatSVo> MessageQueue = new Queue<UIChatSVo>();

    public void StartShow(UIChatSVo chat)
    { 
        // A noticeId of 0 means the chat message is not a notice, so it is dropped.
        if (chat.noticeId == 0)
        {
            return;
        }
        UIBasePanel panel = UIManager.Instance.GetPanel(EPanelID.Notice);
        if (panel != null && panel.IsShown)
        {
            MessageQueue.Enqueue(chat);
        }
        else
        {
            OpenNoticePanel(chat);
        }
    }

    private void OpenNoticePanel(UIChatSVo chat)
    { 
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Notice, new PanelData(chat));
    }

    internal void DoNext()
    {
        if (MessageQueue.Count <= 0)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Notice);
        }
        else
        {
            OpenNoticePanel(MessageQueue.Dequeue());
        }
    }
}
