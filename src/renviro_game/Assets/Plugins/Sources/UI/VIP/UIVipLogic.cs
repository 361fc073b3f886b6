/*
 * Wires the VIP panel's callbacks. The arrows step the shown level, first top-up sets a welfare
 * request number, and top-up posts Open_View for the top-up panel. Buying a gift asks for
 * confirmation before sending the request. The observer pair adds and removes the panel's
 * level-refresh and purchase-success handlers.
 */
using System;

using UnityEngine;

public class UIVipLogic : UIBaseLogic<UIVipPanel>
{
    protected override void InitPanel()
    {
        this.panel.OnLeft = delegate(GameObject g)
        {
            this.panel.ShownVIPLv--;
        };
        this.panel.OnRight = delegate(GameObject g)
        {
            this.panel.ShownVIPLv++;
        };
        this.panel.OnFirstTopup = delegate(GameObject g)
        {
            PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(UIWelfareType.FirstTopup);
        };
        this.panel.OnTopUp = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, new object[]
            {
                UIFramework.EPanelID.Topup
            });
        };
        this.panel.OnBuy = delegate(GameObject g)
        {
            // Gifts already bought are ignored, and when CheckMoneyEnough returns false no dialog
            // is shown here.
            if (PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Contains(this.panel.curGift.id))
            {
                return;
            }
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, this.panel.curGift.needDiamond))
            {
                UIDialog.ShowTwoBtn("ui_vip_BuyGiftTips", "ui_yes", "ui_no", delegate
                {
                    UIShopRequest.BuyVipGift(this.panel.curGift.id);
                }, null, 0);
            }
        };
        this.panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.VIPLevel_Refresh, new Handler(this.panel.RefreshVipLevel));
            MessageCenter.AddMessage(EMessage.VIP_BuyGift_Success, new Handler(this.panel.UpdateBuyBtn));
        };
        this.panel.RemoveObserver = delegate
        {
            // New Handler instances over the same methods compare equal to those added, because C#
            // delegates match by target and method.
            MessageCenter.RemoveMessage(EMessage.VIPLevel_Refresh, new Handler(this.panel.RefreshVipLevel));
            MessageCenter.RemoveMessage(EMessage.VIP_BuyGift_Success, new Handler(this.panel.UpdateBuyBtn));
        };
    }
}
