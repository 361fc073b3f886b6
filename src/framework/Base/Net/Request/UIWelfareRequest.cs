
/// <summary>
/// Sends welfare requests to the server and keeps no state, so the calls can be made in any order.
/// Each static method first shows the waiting overlay, then sends a message on ENetModule.WELFARE
/// with its own sub-command number, 1 through 10. Calls that target one entry attach a small
/// request object holding that id. Nothing in this class hides the overlay.
/// </summary>
public class UIWelfareRequest {
    public static void GetChargeInfo() {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 1);
    }

    public static void GetChargeReward(int chargeID) {
        UIWaiting.Show();
        UIWelfareNetVo.GetChargeRewardCVo cvo = new UIWelfareNetVo.GetChargeRewardCVo();
        cvo.chargeId = chargeID;
        GameSocket.SendMessage(ENetModule.WELFARE, 2, cvo);
    }

    public static void GetTotalChargeReward(int totalID) {
        UIWaiting.Show();
        UIWelfareNetVo.GetCumulativeRewardCVo cvo = new UIWelfareNetVo.GetCumulativeRewardCVo();
        cvo.curmulativeChargeId = totalID;
        GameSocket.SendMessage(ENetModule.WELFARE, 3, cvo);
    }
    public static void GetExchangeInfo() {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 4);
    }

    public static void Exchange(int index) {
        UIWaiting.Show();
        UIWelfareNetVo.ExchangeCVo cvo = new UIWelfareNetVo.ExchangeCVo();
        // The parameter is named index, but it is sent as the exchange id. UIWelfareExchangeItem
        // passes its ExchangeCfg id here.
        cvo.exchangeId = index;
        GameSocket.SendMessage(ENetModule.WELFARE, 5, cvo);
    }

    public static void RefreshExchange() {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 6);
    }
    /// <summary>
    /// Sends no payload, so the server decides what is bought. Fund state comes back through
    /// GetFundInfo, sub-command 8.
    /// </summary>
    public static void BuyFund() {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 7);
    }
    public static void GetFundInfo() {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 8);
    }
    public static void GetPersonFundReward(int perFundId) {
        UIWaiting.Show();
        UIWelfareNetVo.GetPerFundRewardCVo cvo = new UIWelfareNetVo.GetPerFundRewardCVo();
        cvo.perFundId = perFundId;
        GameSocket.SendMessage(ENetModule.WELFARE, 9, cvo);
    }
    public static void GetServerFundReward(int serFundId) {
        UIWaiting.Show();
        UIWelfareNetVo.GetSerFundRewardCVo cvo = new UIWelfareNetVo.GetSerFundRewardCVo();
        cvo.serFundId = serFundId;
        GameSocket.SendMessage(ENetModule.WELFARE, 10, cvo);
    }
}
