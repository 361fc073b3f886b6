/*
 * Queues obtained-item notices and feeds them one at a time to the get-item panel. ShowGetItem
 * accepts only certain acquisition ways and ignores the rest; the first queued item starts a timer
 * loop that shows the next item each tick until the queue is empty, and the isStart flag keeps a
 * second loop from starting while one runs.
 */
using System.Collections.Generic;
using UIFramework;


public class UIGetItemMgr
{
    private static Queue<ItemData> waitShowList = new Queue<ItemData>();
    static bool isStart = false;

    public static void ShowGetItem(int itemID ,int num,GameType.GetWayType wayType)
    {
        // Only the acquisition ways listed here pop a notice; any other GetWayType, such as ARENA
        // or FUBEN, is dropped silently.
        if (wayType == GameType.GetWayType.MINING || wayType == GameType.GetWayType.SHOP || wayType == GameType.GetWayType.EMAIL ||
              wayType == GameType.GetWayType.QUIPFENJIE || wayType == GameType.GetWayType.QIANDAO || wayType == GameType.GetWayType.FRISTCHARGE 
              || wayType == GameType.GetWayType.SYNTHESIS || wayType == GameType.GetWayType.GM || wayType == GameType.GetWayType.WELFARE ||
              wayType == GameType.GetWayType.VIPGIFT || wayType == GameType.GetWayType.TASK || wayType == GameType.GetWayType.CHARGEORDER ||
              wayType == GameType.GetWayType.ACITIVITY || wayType == GameType.GetWayType.NONE || wayType == GameType.GetWayType.USEITEM ||
              wayType == GameType.GetWayType.OPER_ACTIVITY || wayType == GameType.GetWayType.BUY_ACTIVITY_REWARD || 
              wayType == GameType.GetWayType.GET_CARD_REWARD || wayType == GameType.GetWayType.WORKSHOP
            || wayType == GameType.GetWayType.BUY_ACCET_ITEM || wayType == GameType.GetWayType.MAKE_FOOD ||wayType == GameType.GetWayType.BLESS || wayType == GameType.GetWayType.EXCHAGNE_CODE)
        {
            ItemData data = new ItemData();
            data.item = itemID;
            data.num = num;
            waitShowList.Enqueue(data);
            if(isStart) return;
            StartShow();
        }
    }

    static void StartShow()
    {
        isStart = true;
        // The first item is shown at once; later ones wait for the loop registered with an
        // interval of 200.
        UIManager.Instance.ShowPanel<UIGetItemPanel>(EPanelID.Common_GetItem, new PanelData(waitShowList.Dequeue()));
        TimerBaseManager<TimerManager>.instance.DoLoop(200, LoopShow);
    }

    static void LoopShow()
    {
        if (waitShowList.Count == 0)
        {
            // The loop removes itself and clears isStart, so the next ShowGetItem call starts a
            // fresh loop.
            TimerBaseManager<TimerManager>.instance.RemoveHandler(LoopShow);
            isStart = false;
            return;
        }
        UIManager.Instance.ShowPanel<UIGetItemPanel>(EPanelID.Common_GetItem, new PanelData(waitShowList.Dequeue()));
    }
}
