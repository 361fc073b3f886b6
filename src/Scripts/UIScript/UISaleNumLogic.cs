/*
 * Drives the quantity panel for selling or using one bag item. Confirm sends a sell or use request
 * for panel.vo with panel.SellValue, depending on panel.sendType, and the matching success message
 * from UIBagReception hides the panel. The buttons step SellValue by one or set it to the held
 * count.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 售卖数量的类
/// </summary>
public class UISaleNumLogic : UIBaseLogic<UISaleNumView>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Bag_Item_Sell_Success, SellSuccess);
            MessageCenter.AddMessage(EMessage.Bag_Item_Use_Success, UseSuccess);
        };

        panel.OnConfirm = delegate (GameObject go)
        {
            // Any other sendType makes confirm do nothing.
            switch (panel.sendType)
            {
                case SendType.Sell:
                    OnSell();
                    break;
                case SendType.Use:
                    OnUse();
                    break;
            }
        };

        panel.OnClose = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SaleNum);
        };

        panel.OnReduce = delegate (GameObject g)
        {
            panel.SellValue--;
        };

        panel.OnAdd = delegate (GameObject g)
        {
            panel.SellValue++;
        };

        // With no item set, the all button sets the value to 0.
        panel.OnAll = delegate (GameObject g)
        {
            panel.SellValue = panel.vo == null ? 0 : panel.vo.goodsNum;
        };
    }

    private void UseSuccess()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SaleNum);
    }

    private void SellSuccess()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SaleNum);
    }

    private void OnSell()
    {
        UIBagRequest.SellItem(panel.vo.baseId, panel.SellValue);
    }

    private void OnUse()
    {
        UIBagRequest.UseItem(panel.vo.baseId, panel.SellValue);
    }
}
