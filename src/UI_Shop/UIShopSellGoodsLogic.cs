/*
 * Wires the recycle shop panel: close posts Hide_View for it, and the get button sends one sell
 * request for the goods GetJustSell returns, then hides the panel.
 */
using System.Collections.Generic;

/// <summary>
/// 回收商店
/// </summary>
public class UIShopSellGoodsLogic : UIBaseLogic<UIShopSellGoodsPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View,UIFramework.EPanelID.Shop_SellGoods);
        };
        panel.OnGet = delegate(UnityEngine.GameObject g)
        {
            List<GoodsSVo> list = PureSingleton<UIBagDataMgr>.instance.GetJustSell();
            UIBagRequest.SellItem(list);
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Shop_SellGoods);   
        };
    }
}
