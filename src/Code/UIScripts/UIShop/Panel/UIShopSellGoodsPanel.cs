/*
 * Summary of goods just sold from the bag. On each show it reuses or creates one bag item per
 * entry of GetJustSell, fills them, hides the extras and shows the total gold, which is price
 * times count summed over the entries. The Close and Get buttons call delegates assigned from
 * outside.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIShopSellGoodsPanel :UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnGet;

    private UIGrid grid;
    private UILabel TotalMoney;

    private List<UIBagItem> WillSellList = new List<UIBagItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
       
            m_PanelProperty.panelType = UIPanelType.Secondary;
        
    }

    protected override void OnBindPanelElements()
    {
        grid = transform.FindChildComponent<UIGrid>("ItemCost/Grid");
        TotalMoney = transform.FindChildComponent<UILabel>("PriceGolds/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.FindChildGO("CloseBtn")).onClick = OnClose;
        MyEventListener.Get(transform.FindChildGO("GetBtn")).onClick = OnGet;
    }

    protected override void OnShowPanel()
    {
        List<GoodsSVo> justSell = PureSingleton<UIBagDataMgr>.instance.GetJustSell();
        // The cell pool only grows; cells left over from an earlier, longer list are kept and
        // hidden below.
        for (int i = WillSellList.Count; i < justSell.Count; i++)
        {
            WillSellList.Add(BagItemUtil.GetBagItem(grid.gameObject));
        }
        int total = 0;
       
        for (int i = 0; i < justSell.Count; i++)
        {
            WillSellList[i].UpdateItem(justSell[i]);
            // Example: entries priced 10 ×3 and 5 ×4 give a total of 30 + 20 = 50.
            total += justSell[i].Cfg.price*justSell[i].goodsNum;
        }
        for (int i = justSell.Count; i < WillSellList.Count; i++)
        {
            WillSellList[i].go.SetActive(false);
        }
        // Asks the grid to lay out again after cells were shown or hidden.
        grid.repositionNow = true;
        TotalMoney.text = total.ToString();
    }

    protected override void OnHidePanel()
    {
        if (WillSellList != null)
            WillSellList.ForEach((item) => { item.Dispose(); });
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
