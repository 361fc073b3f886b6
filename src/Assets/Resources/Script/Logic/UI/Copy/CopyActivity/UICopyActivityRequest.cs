/*
 * Static senders for the ACTIVITY_FUBEN module: sub-command 1 asks for the info, 2 enters a level
 * and 3 buys more runs. The two player actions show the waiting overlay, which the reception hides
 * when a reply arrives.
 */
using UnityEngine;

public class UICopyActivityRequest
{
    /// <summary>
    ///  获取活动副本信息
    /// </summary>
    public static void GetFubenInfo()
    {
        GameSocket.SendMessage(ENetModule.ACTIVITY_FUBEN, 1, null);
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    public static void EnterBattle(int levelID)
    {
        UIWaiting.Show();
        CopyActivityNetVo.EnterActivityFuBenCVo cvo = new CopyActivityNetVo.EnterActivityFuBenCVo();
        cvo.levelId = levelID;
        GameSocket.SendMessage(ENetModule.ACTIVITY_FUBEN, 2, cvo);
    }

    public static void BuyCount(int type)
    {
        UIWaiting.Show();
        CopyActivityNetVo.BuyActivityFubenCVo c = new CopyActivityNetVo.BuyActivityFubenCVo();
        // This is the same 1-based type that the reply's biyFubenType uses to index the counts.
        c.bigFubenType = type;
        GameSocket.SendMessage(ENetModule.ACTIVITY_FUBEN, 3, c);
    }
}
