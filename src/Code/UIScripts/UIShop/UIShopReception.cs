/*
 * Dispatcher for shop replies from the server. Each command's JSON is parsed into its reply
 * object; a failed result code is shown as a tip and the reply is dropped. Successful replies
 * update UIShopDataMgr or player data, record purchases through TDGAUtil.OnPurchase and post
 * messages for open views. The waiting overlay shown by UIShopRequest is hidden first, except
 * during initial data loading or for commands of 10000 and above.
 */
using UnityEngine;

public class UIShopReception : NetBaseReception<UIShopReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if(!GameInitRequest.isInitRequest&&!GameInitRequest.isGettingData&&mCmd<10000)
            UIWaiting.Hide();
        // mCmd is cast to UIShopCmd; values with no case below pass through the switch unhandled.
        UIShopCmd cmd = (UIShopCmd)mCmd;
        switch (cmd)
        {
            case UIShopCmd.BUY_ITEM:
                UIShopNetVo.BuyItemSVo buyItemSvo = Util.ToObject<UIShopNetVo.BuyItemSVo>(json);
                if (buyItemSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(buyItemSvo.result);
                    return;
                }
                // Flags the item as sold; UIShopDataMgr then posts Shop_BuyItem_Success with the
                // same type and index.
                PureSingleton<UIShopDataMgr>.instance.SetIsBuy(buyItemSvo.shopType, buyItemSvo.index);
                break;
            case UIShopCmd.REFESH_SHOP:
                UIShopNetVo.RefreshShopSVo refreshShop = Util.ToObject<UIShopNetVo.RefreshShopSVo>(json);
                if (refreshShop.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(refreshShop.result);
                    return;
                }    
                // A successful refresh does nothing more in this handler.
                break;
            case UIShopCmd.GET_SHOP_INFO:
                UIShopNetVo.GetShopInfoSVo getShopInfoSvo = Util.ToObject<UIShopNetVo.GetShopInfoSVo>(json);
                if (getShopInfoSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(getShopInfoSvo.result);
                    return;
                }
                PureSingleton<UIShopDataMgr>.instance.SetData(getShopInfoSvo);
                break;
            case UIShopCmd.OPEN_TREASURE:
                UIShopNetVo.OpenTreasureSVo openTreaSvo = Util.ToObject<UIShopNetVo.OpenTreasureSVo>(json);
                if (openTreaSvo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(openTreaSvo.result);
                    return;
                }
                // Stores the next free-open time, then reports the chest's costDiamonds as a
                // purchase and opens the Treasure panel with the whole reply.
                PlayerData.playerVo.nextFreeOpenTime = openTreaSvo.nextFreeOpenTime;
                MessageCenter.PostMessage(EMessage.Shop_BuyTreasure);
                TreasureTypeCfg cfg = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetCfg(openTreaSvo.tresureType);
                TDGAUtil.OnPurchase("抽取宝箱" + cfg.id, 1, cfg.costDiamonds);
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Treasure, new UIFramework.PanelData(openTreaSvo));
                break;
            case UIShopCmd.GET_BUY_VIP_GIFT_RECORD:
                // There is no result-code branch here: the received list replaces the cached one
                // and GameInitRequest.ReceptionData is called.
                UIShopNetVo.BuyVipGiftRecordSVo buyVIPRecord = Util.ToObject<UIShopNetVo.BuyVipGiftRecordSVo>(json);
                PureSingleton<UIShopDataMgr>.instance.SetVIPGift(buyVIPRecord.getedList);
                GameInitRequest.ReceptionData();
                break;
            case UIShopCmd.BUY_VIP_GIFT:
                UIShopNetVo.BuyVipGiftSVo buyVipGiftSVo = Util.ToObject<UIShopNetVo.BuyVipGiftSVo>(json);
                if (buyVipGiftSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(buyVipGiftSVo.result);
                    return;
                }
                VIPGiftCfg vipcfg = BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>.instance.GetCfg(buyVipGiftSVo.giftId);
                TDGAUtil.OnPurchase("购买VIP礼包", 1, vipcfg.needDiamond);
                // The bought gift ID is appended to the cache directly rather than fetched again.
                PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Add(buyVipGiftSVo.giftId);
                MessageCenter.PostMessage(EMessage.VIP_BuyGift_Success);
                break;
            case UIShopCmd.DIMAOND_BUY_GOLD:
                UIShopNetVo.BuyGoldSVo buyGoldSVo = Util.ToObject<UIShopNetVo.BuyGoldSVo>(json);
                if (buyGoldSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(buyGoldSVo.result);
                    return;
                }
                // Example: with 2 earlier gold buys and 3 records, entry 3's buyGold times 3 is
                // reported and the count becomes 5.
                BuyCountCfg cfg1 = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyGoldCount + 1);
                TDGAUtil.OnPurchase("购买金币", 1, cfg1.buyGold*buyGoldSVo.records.Count);
                PlayerData.playerVo.buyGoldCount+= buyGoldSVo.records.Count;
                MessageCenter.PostMessage(EMessage.BuyGold, buyGoldSVo.records);
                break;
        }
    }
}
