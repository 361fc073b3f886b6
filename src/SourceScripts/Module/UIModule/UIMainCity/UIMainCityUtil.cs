/*
 * Keeps main-city flags, throttles chat display and gates the welfare panel. Chat_Add messages
 * become Show_Chat at most once per 1000 serviceTime units; extras queue for a looping timer.
 * SetWelfareRequestNum sends five requests, and CheckEnterWelfare opens Welfare after five
 * replies.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMainCityUtil : PureSingleton<UIMainCityUtil>
{
    public bool IsInMainCity = true;

    //聊天框滚动
    private Queue<UIChatSVo> waitShow = new Queue<UIChatSVo>();
    private long lastShow;

    //战报
    public bool IsInBattle = false;

    public UIMainCityUtil()
    {
        MessageCenter.AddMessage(EMessage.Leave_Main_City, delegate { IsInMainCity = false; });
        MessageCenter.AddMessage(EMessage.Back_Main_City, delegate { IsInMainCity = true; });

        MessageCenter.AddMessage<UIChatSVo>(EMessage.Chat_Add, OnAddChat);
    }

    private void OnAddChat(UIChatSVo chat)
    {
        // Example: lastShow 5000, a chat at 5600 queues (600 ≤ 1000); one at 6200 shows at once.
        if (TimerManager.serviceTime - lastShow > 1000)
        {
            lastShow = TimerManager.serviceTime;
            MessageCenter.PostMessage(EMessage.Show_Chat, chat);
            TimerManager.instance.DoLoop(1000, ShowChat, true);
        }
        else
        {
            waitShow.Enqueue(chat);
        }
    }

    private void ShowChat()
    {
        if (waitShow.Count == 0)
        {
            // The loop stops itself when the queue empties, so the next chat after a quiet spell
            // shows at once and restarts the timer.
            TimerManager.instance.RemoveHandler(ShowChat);
            return;
        }
        lastShow = TimerManager.serviceTime;
        MessageCenter.PostMessage(EMessage.Show_Chat, waitShow.Dequeue());
        
    }

    private int requestNum;
    private int receptionNum;
    private UIWelfareType enterType;
    public void SetWelfareRequestNum(UIWelfareType enterType = UIWelfareType.FirstTopup)
    {
        this.enterType = enterType;
        UISignRequest.GetFirstChargeStatus();
        UISignRequest.GetSignInfo();
        UIWelfareRequest.GetChargeInfo();
        UIWelfareRequest.GetFundInfo();
        UIWelfareRequest.GetExchangeInfo();
        // These counters are reset after the five requests are sent, and requestNum must match
        // that count.
        requestNum = 5;
        receptionNum = 0;
    }

    public void CheckEnterWelfare()
    {
        receptionNum++;
        // Opens only on the exact fifth reply, with the tab stored by SetWelfareRequestNum.
        if (receptionNum == requestNum)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Welfare, new UIFramework.PanelData(enterType));
        }
    }


}
