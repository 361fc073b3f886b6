/*
 * Connects the shop panel to shop data and messages: the refresh button asks for a diamond-paid
 * refresh of the shop on the current tab, and the panel's observer hooks register and unregister
 * handlers for shop refresh and purchase messages.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 商店
/// </summary>
public class UIShopLogic : UIBaseLogic<UIShopPanel>
{
    protected override void InitPanel()
    {
        panel.OnRefresh = delegate(GameObject g)
        {
            UIShopTap t = (UIShopTap)panel.ShopTapGroup.value;
            ShopType type = UIShopUtil.GetShopType(t);
            ShopData data = PureSingleton<UIShopDataMgr>.instance.allShopData[type];
            // The cost comes from the config for the next refresh of the day; after 2 refreshes
            // today, config 3 is used.
            BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(data.refreshCountToDay+1);
            // The confirm dialog appears only when enough diamonds are held; confirming sends the
            // refresh request and logs the purchase.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds,cfg.refreshShop))
            {
                UIDialog.ShowTwoBtn(UIShopUtil.GetRefreshTips(cfg.refreshShop,BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName((int)MoneyType.Diamonds)), "ui_Confirm", "ui_Cancel", delegate()
                   {
                       UIShopRequest.RefreshShop(type);
                       TDGAUtil.OnPurchase("刷新商城", 1, cfg.refreshShop);
                   });
            }
        };
        panel.AddObserver = delegate()
          {
              MessageCenter.AddMessage<ShopType>(EMessage.Shop_Refresh_Data, OnRefreshData);
              MessageCenter.AddMessage<ShopType,int>(EMessage.Shop_BuyItem_Success, OnBuyItemSuccess);
          };
        panel.RemoveObserver = delegate()
          {
              MessageCenter.RemoveMessage<ShopType>(EMessage.Shop_Refresh_Data, OnRefreshData);
              MessageCenter.RemoveMessage<ShopType, int>(EMessage.Shop_BuyItem_Success, OnBuyItemSuccess); 
          };
    }

    void OnBuyItemSuccess(ShopType type,int index)
    {
        UIShopTap tap = UIShopUtil.GetShopTap(type);
        // The item list is redrawn only if the purchase was in the shop whose tab is on screen;
        // the money display is refreshed either way.
        if ((int)tap == panel.ShopTapGroup.value)
        {
            panel.JustRefreshView(tap, false);
        }
        panel.RefreshCurMoney();
    }

    void OnRefreshData(ShopType type)
    {
        panel.SetGroup(UIShopUtil.GetShopTap(type));
        panel.UpdateRefreshTime();
    }
}
