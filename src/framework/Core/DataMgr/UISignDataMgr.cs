/*
 * Keeps the player's sign-in state as a singleton registered with DisposeDataMgr. SetSignData
 * copies the server's sign-in reply into public fields that the sign views read. Dispose puts the
 * ids and FirstChargeStatus back to -1 and everything else to 0 or false.
 */
using UnityEngine;

public class UISignDataMgr : PureSingleton<UISignDataMgr>, IDispose {
    public int todaySignID = -1;
    public int totalSignID = -1;
    public int totalSign;
    /// <summary>
    /// UIFirstTopupView reads this value: 0 opens the top-up prompt, 1 claims the reward and 2
    /// grays the button. SetSignData does not touch it.
    /// </summary>
    public int FirstChargeStatus = -1;
    public bool firstIsRevive;
    public bool twoIsRevive;
    public bool threeIsRevive;
    public UISignDataMgr() {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetSignData(UIQiandaoSVo qiandaoInfo) {
        todaySignID = qiandaoInfo.currQiandaoId;
        totalSignID = qiandaoInfo.currLeijiQiandaoId;

        firstIsRevive = qiandaoInfo.firstIsRevive;
        twoIsRevive = qiandaoInfo.twoIsRevive;
        threeIsRevive = qiandaoInfo.threeIsRevive;

        totalSign = qiandaoInfo.totalNum;
        // Every 60000 ms the loop posts the sign red-point check when the server clock's minute is
        // 2. A one-minute period lands on minute 2 about once per hour.
        TimerManager.instance.DoLoop(60000, () => {
            if (TimerUtils.GetServerTime().Minute == 2) {
                MessageCenter.PostMessage(EMessage.RedPoint_Sign_Check);
            }
        });
    }

    public void Dispose() {
        todaySignID = -1;
        totalSign = 0;
        totalSignID = -1;
        FirstChargeStatus = -1;
        firstIsRevive = false;
        twoIsRevive = false;
        threeIsRevive = false;
    }
}
