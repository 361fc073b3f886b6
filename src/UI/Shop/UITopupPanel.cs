/*
 * Shows the top-up screen with one row per purchasable order. Each time it is shown, it first has
 * MyIAP check pending purchase receipts. It then keeps the order configs whose id is below 100,
 * adds UITopUpItem rows until there are enough, fills one row per order, hides any extra rows and
 * asks the grid to lay itself out again. Close and VIP clicks go to delegates that other code
 * assigns.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 充值专区主界面
/// </summary>
public class UITopupPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    public UIEventListener.VoidDelegate OnVIP;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    private UIGrid topupItemGrid;
    private UILabel VipLevel;
    protected override void OnBindPanelElements()
    {
        topupItemGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Zuanshi/Panel/Grid");
        VipLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "VipBtn/Label");
    }

    protected override void AddDelegate()
    {
        // The delegate values are copied into the listener here, so OnClose and OnVIP must be
        // assigned before AddDelegate runs.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "VipBtn")).onClick = OnVIP;
    }

    protected override void OnShowPanel()
    {
        PureSingleton<MyIAP>.instance.CheckIAPReceipt();

        // 显示除月卡的档位
        var orders = BaseCfgHelper<OrderCfgHelper, OrderCfg>.instance.GetAllCfg().FindAll(a => a.id < 100);
        // Rows are only ever added, never destroyed. Example: 6 orders and 4 existing rows create
        // 2 new ones.
        for (int i = topupItemList.Count; i < orders.Count; i++)
        {
            CreateOrderItem();
        }
        for (int i = 0; i < orders.Count; i++)
        {
            topupItemList[i].UpdateItem(orders[i]);
        }
        // Leftover rows from a longer earlier list are hidden and kept for reuse.
        for (int i = orders.Count; i < topupItemList.Count; i++)
        {
            topupItemList[i].go.SetActive(false);
        }

        // Makes the grid recompute row positions after rows were added or hidden.
        topupItemGrid.repositionNow = true;
    }

    private GameObject TopUp;
    List<UITopUpItem> topupItemList = new List<UITopUpItem>();

    private void CreateOrderItem()
    {
        // The row prefab is loaded once and reused for every row created later.
        if (TopUp == null)
        {
            TopUp = AssetMgr.LoadUIPrefab("UI_TopupAndShop/TopUp");
        }
        GameObject obj = GameObjectUtil.AddChild(topupItemGrid.gameObject, TopUp);
        topupItemList.Add(new UITopUpItem(obj));
    }
}
