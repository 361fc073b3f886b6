
/// <summary>
/// Builds and sends the bless module's three client requests. Each one first shows the waiting
/// indicator, which UIBlessReception hides when the reply arrives, then sends a small value object
/// under its command number.
/// </summary>
public class UIBlessRequest {

    /// <summary>
    /// 查看具体属性祭坛列表
    /// </summary>
    /// <param name="type"></param>
    public static void GetBlessAltarInfo(int type) {
        UIWaiting.Show();
        UIBlessNetVo.BlessAltarInfoCVo vo = new UIBlessNetVo.BlessAltarInfoCVo();
        vo.element = type;
        // Recorded here so that later refreshes after an upgrade, an exchange or the end of a
        // countdown ask for the same element type.
        PureSingleton<UIBlessDataMgr>.instance.type = type;
        GameSocket.SendMessage(ENetModule.BLESS, (int)BlessCmd.BLESS_ALTAR_INFO, vo, false);
    }
    /// <summary>
    /// 升级祭坛
    /// </summary>
    /// <param name="id"></param>
    public static void UpgradeAltar(int id) {
        UIWaiting.Show();
        UIBlessNetVo.UpgradeAltarCVo vo = new UIBlessNetVo.UpgradeAltarCVo();
        vo.itemId = id;
        GameSocket.SendMessage(ENetModule.BLESS, (int)BlessCmd.UPGRADE_ALTAR, vo, false);
    }
    /// <summary>
    /// 兑换卡牌
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public static void ExchangeFragment(int id, int num) {
        UIWaiting.Show();
        UIBlessNetVo.ExchangeFragmentCVo vo = new UIBlessNetVo.ExchangeFragmentCVo();
        vo.num = num;
        vo.itemId = id;
        GameSocket.SendMessage(ENetModule.BLESS, (int)BlessCmd.EXCHANGE_FRAGMENT, vo, false);
    }
}
