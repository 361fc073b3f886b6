/*
 * Builds and sends each request of the stage module. Every method shows the waiting overlay before
 * it sends, and UICopyReception hides the overlay when the reply arrives, unless the startup
 * sequence is running. Requests that have parameters fill a request object from UICopyNetVo.
 * Requests without parameters send only the command id.
 */
using battle;
using Debug = UnityEngine.Debug;

/// <summary>
/// 副本协议请求
/// </summary>
public class UICopyRequest
{
    public static void GetCopyInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.GET_FUBEN_INFO);
    }

    public static void EnterCopy(int levelId, EBattleType type)
    {
        UIWaiting.Show();
        // The level id and type normally come from UIPresetTeamMgr. The callers store them there
        // before sending, so the stage-entry reply can go on to team setup.
        UICopyNetVo.EnterFuBenCVo cVo=new UICopyNetVo.EnterFuBenCVo();
        cVo.levelId = levelId;
        cVo.type = type;
        OutLog.BattleLog(string.Format("-----请求进入副本;EnterFuBenCVo:{0}",Util.ToJson(cVo)));
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.ENTER_FUBEN,cVo);
    }

    //副本扫荡
    public static void FubenSweep(int levelId)
    {
        UIWaiting.Show();
        UICopyNetVo.FubenSweepCVo cVo=new UICopyNetVo.FubenSweepCVo();
        cVo.levelId = levelId;
        OutLog.BattleLog(string.Format("-----扫荡技线;FubenSweepCVo:{0}",Util.ToJson(cVo)));
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.FUBEN_SWEEP, cVo);
    }

    public static void RefeshBranch()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.REFESH_BRANCH);
    }
    public static void GetStarReward(int index)
    {
        UIWaiting.Show();
        UICopyNetVo.GetStarRewardCVo cVo=new UICopyNetVo.GetStarRewardCVo();
        cVo.rewardIndex = index;
        // This send passes true, and the reply handler parses the request's clientJson to get
        // rewardIndex.
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.GET_STAR_REWARD,cVo,true);
    }

    internal static void BuyCopy()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.BUY_FUBEN_COUNTS);
    }

    internal static void Reset(int id)
    {
        UIWaiting.Show();
        UICopyNetVo.ResetFubenCVo cVo=new UICopyNetVo.ResetFubenCVo();
        cVo.fubenId = id;
        // As with the star reward, this send passes true, and the reply handler reads fubenId from
        // clientJson to update finishedList.
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.RESET_FUBEN,cVo,true);
    }

    internal static void BuyClearCard(int num)
    {
        UIWaiting.Show();
        UICopyNetVo.BuyCouponCVo cVo=new UICopyNetVo.BuyCouponCVo();
        cVo.buyNum = num;
        // When the purchase succeeds, the reply handler posts Copy_On_Buy_ClearCard and shows a
        // success dialog.
        GameSocket.SendMessage(ENetModule.Copy, (int) ECopyCmd.BUY_SWEEP_COUPON,cVo);
    }
}
