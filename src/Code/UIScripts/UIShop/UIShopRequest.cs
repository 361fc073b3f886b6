/*
 * Static senders for shop commands. Each one fills the matching request object, sends it to the
 * SHOP module over GameSocket and shows the waiting overlay that UIShopReception hides on reply.
 * Nothing waits here; results arrive later in UIShopReception.ProcessNetMessage.
 */
using UnityEngine;

public class UIShopRequest
{

    /// <summary>
    /// 购买物品
    /// </summary>
    public static void BuyItem(ShopType shopType, int index)
    {
        UIWaiting.Show();
        UIShopNetVo.BuyItemCVo buyItemCvo = new UIShopNetVo.BuyItemCVo();
        // index is the item's position in the shop list; the reply's index flags itemSold at that
        // position.
        buyItemCvo.index = index;
        buyItemCvo.shopType = (int)shopType;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.BUY_ITEM, buyItemCvo);
    }

    /// <summary>
    /// 获取商店信息
    /// </summary>
    public static void GetShopInfo(ShopType shopType)
    {
        UIWaiting.Show();
        UIShopNetVo.GetShopInfoCVo getShopImfoCvo = new  UIShopNetVo.GetShopInfoCVo();
        getShopImfoCvo.shopType = (int)shopType;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.GET_SHOP_INFO, getShopImfoCvo);
    }

    /// <summary>
    /// 刷新商店
    /// </summary>
    public static void RefreshShop(ShopType shopType)
    {
        UIWaiting.Show();
        UIShopNetVo.RefreshShopCVo refreshShopCvo = new UIShopNetVo.RefreshShopCVo();
        refreshShopCvo.shopType = (int)shopType;
        // UIShopReception checks the reply to this command only for failure.
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.REFESH_SHOP, refreshShopCvo);
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    public static void BuyTreasure(int type)
    {
        UIWaiting.Show();
        UIShopNetVo.OpenTreasureCVo openTreasureCVo = new UIShopNetVo.OpenTreasureCVo();
        openTreasureCVo.tresureType = type;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.OPEN_TREASURE, openTreasureCVo);
    }

    /// <summary>
    /// 购买vip礼包
    /// </summary>
    /// <param name="vipLv">礼包ID</param>
    public static void BuyVipGift(int vipLv)
    {
        UIShopNetVo.BuyVipGiftCVo buyVipGiftCvo = new UIShopNetVo.BuyVipGiftCVo();
        // vipLv is sent as giftId; the reply's giftId is then looked up in VIPGiftCfg.
        buyVipGiftCvo.giftId = vipLv;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.BUY_VIP_GIFT, buyVipGiftCvo);
        UIWaiting.Show();
    }

    /// <summary>
    /// 获取vip礼包购买记录
    /// </summary>
    public static void GetVipGiftRecord()
    {
        // This command carries no body.
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.GET_BUY_VIP_GIFT_RECORD,null);
        UIWaiting.Show();
    }

    /// <summary>
    /// 购买金币
    /// </summary>
    /// <param name="buyNum">购买次数</param>
    public static void BuyCoin(int buyNum)
    {
        UIShopNetVo.BuyGoldCVo buyGoldCVo = new UIShopNetVo.BuyGoldCVo();
        // buyNum is the number of purchases; the length of the reply's records list is what gets
        // added to buyGoldCount.
        buyGoldCVo.buyNum = buyNum;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.DIMAOND_BUY_GOLD, buyGoldCVo);
        UIWaiting.Show();
    }

}
