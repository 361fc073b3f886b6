/// <summary>
/// Sends sign-in module requests over GameSocket, one QiandaoCmd per method; the replies arrive in
/// UISignReception under the same command.
/// </summary>
public class UISignRequest
{
    public static void GetSignInfo()
    {
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.QIANDAO_INFO);
    }
    public static void OnSign()
    {

        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.QIANDAO);
    }

    public static void OnBackSign(int times)
    {
        // Only the make-up sign request carries a body, and times is passed to the server
        // unchanged.
        QiandaoNetVo.BuQianCVo cvo = new QiandaoNetVo.BuQianCVo();
        cvo.times = times;
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.BUQIAN, cvo);
    }

    public static void GetFirstChargeReward()
    {
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.GET_FRIST_CHARGE_REWARD);
    }
    public static void GetFirstChargeStatus()
    {
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.FRIST_CHARGE_STATUS);
    }

    public static void GetTotalReward()
    {
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.GET_LEIJI_REWARD);
    }
  


}
