
/// <summary>
/// Builds and sends every mining request to the server's MINING module. Each method first shows the
/// loading indicator, which UIMiningReception hides when the reply arrives. Commands without a
/// payload send only the command ID; the others fill a small client value object.
/// </summary>
public class UIMiningRequest
{
    public static void GetMiningInfo ()
    {
        UIWaiting.Show ();
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.GET_MINING_INFO );
    }

    //index == 0 为boss点，点击开始讨伐
    //index == 其他  点击挖矿
    public static void Mining ( int index , bool isUseBoom )
    {
        UIWaiting.Show ();
        UIMiningNetVo.MiningCVo cmd = new UIMiningNetVo.MiningCVo ();
        cmd.index = index;
        cmd.isUseBomb = isUseBoom;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.MINING , cmd );
    }

    //挖矿中取消
    public static void CancelMining ()
    {
        UIWaiting.Show ();
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.CANCEL_MINIG );
    }

    //购买挖矿炸弹
    public static void BuyMiningBomb ( int num )
    {
        UIWaiting.Show ();
        UIMiningNetVo.BuyMiningBombCVo cmd = new UIMiningNetVo.BuyMiningBombCVo ();
        cmd.buyNum = num;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.BUY_MINING_BOMB , cmd );
    }

    //重置挖矿地点
    public static void ResetMining ()
    {
        UIWaiting.Show ();
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.RESET_MINING );
    }

    //讨伐Boss
    public static void AttackBoss ( int index )
    {
        UIWaiting.Show ();
        UIMiningNetVo.AttackBossCVo cmd = new UIMiningNetVo.AttackBossCVo ();
        cmd.index = index;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.ATTACK_BOSS , cmd );
    }

    //发起扫荡
    public static void SweepMining ( int index , int sweepID )
    {
        UIWaiting.Show ();

        UIMiningNetVo.SweepMiningCVo cmd = new UIMiningNetVo.SweepMiningCVo ();
        cmd.index = index;
        cmd.sweepId = sweepID;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.SWEEP_MINING , cmd );
    }

    //领矿
    public static void GetMiningReward ()
    {
        UIWaiting.Show ();
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.GET_MINING_REWARD );
    }

    //领取扫荡奖励
    public static void GetSweepReward ( int sweepID )
    {
        UIWaiting.Show ();
        UIMiningNetVo.GetSweepRewardCVo cmd = new UIMiningNetVo.GetSweepRewardCVo ();
        // The sweep ID is sent in the field named index.
        cmd.index = sweepID;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.GET_SWEEP_REWARD , cmd );
    }

    //购买挖矿精力
    public static void BuyPower ()
    {
        UIWaiting.Show ();
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.BUY_MINING_POWER );
    }

    //购买扫荡位
    public static void BuySweep ()
    {
        UIWaiting.Show ();
        // Picks the slot to buy from the number already opened: with exactly one open it requests
        // slot 2, and with any other count it requests slot 3.
        int index = PureSingleton<UIMiningDataMgr>.instance.hasOpenedSweeps.Count == 1 ? 2 : 3;

        UIMiningNetVo.BuySweepCVo cmd = new UIMiningNetVo.BuySweepCVo ();
        cmd.index = index;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.BUY_MINING_SWEEP , cmd );
    }

    internal static void BombBoss ( int index )
    {
        UIWaiting.Show ();
        UIMiningNetVo.ExplodeBossCVo cmd = new UIMiningNetVo.ExplodeBossCVo ();
        cmd.index = index;
        GameSocket.SendMessage ( ENetModule.MINING , ( int ) MiningCmd.EXPLODE_BOSS , cmd );
    }
}
