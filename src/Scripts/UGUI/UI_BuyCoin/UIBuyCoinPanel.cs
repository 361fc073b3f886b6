/*
 * Shows the buy-gold dialog: current price and reward, purchases left, the two buy buttons, a VIP
 * button once purchases run out, and a scrolling history of this session's purchases. The logic
 * class sets the public click delegates, and AddDelegate copies their current values into the
 * listeners, so they must be set before AddDelegate runs. History is held in dataList, with the
 * newest entry first, and is cleared each time the panel is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuyCoinPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnBuyOne;
    public UIEventListener.VoidDelegate OnBuyMany;
    public UIEventListener.VoidDelegate OnVip;

    UILabel DiamondNum;
    UILabel GoldNum;

    UILabel CanBuyNum;
    LoopGrid<UIBuyCoinChangeItem> ChangeGrid;

    GameObject CanBuy;
    GameObject OverBuyTime;

    GameObject FX_dianjin;

    /// <summary>
    /// Backing list for the history grid; CreateBuy prepends to it and OnShowPanel empties it.
    /// </summary>
    List<object> dataList = new List<object>();

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        CanBuy = GameObjectUtil.FindChildGO(transform, "CanBuy");
        OverBuyTime = GameObjectUtil.FindChildGO(transform, "OverBuyTime");

        DiamondNum = GameObjectUtil.FindChildComponent<UILabel>(CanBuy, "BuyItem/zuanshi/Label");
        GoldNum = GameObjectUtil.FindChildComponent<UILabel>(CanBuy, "BuyItem/jinbi/Label");
        CanBuyNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/CanBuyNum");
        // The grid reuses row objects built from the PART_BuyGold prefab inside the "loging"
        // scroll view.
        ChangeGrid = new LoopGrid<UIBuyCoinChangeItem>(GameObjectUtil.FindChildGO(transform, "loging/Grid"), "UI_Main/PART_BuyGold", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "loging"));
        ChangeGrid.SetGridMessage(200, 35f);
    }

    protected override void AddDelegate()
    {
        // Each listener takes the delegate value at this moment, so changing OnBuyOne afterwards
        // does not change what the button calls.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChild(CanBuy, "Buy1Btn")).onClick = OnBuyOne;
        MyEventListener.Get(GameObjectUtil.FindChild(CanBuy, "Buy10Btn")).onClick = OnBuyMany;
        MyEventListener.Get(GameObjectUtil.FindChild(OverBuyTime, "VipBtn")).onClick = OnVip;
    }

    protected override void OnShowPanel()
    {
        // History starts empty on every show, so records from earlier openings are not kept.
        dataList.Clear();
        ChangeGrid.ResetData(dataList);
        RefreshAllNum();
    }

    public void CreateBuy(UIShopNetVo.BuyGoldRecordVo vo)
    {
        // Inserting at index 0 keeps the newest purchase at the top; the grid is then rebuilt from
        // the whole list.
        dataList.Insert(0, vo);
        ChangeGrid.ResetData(dataList);
    }

    public void RefreshAllNum()
    {
        CanBuyNum.text = UIBuyCoinUtil.GetBuyNum();
        // st is true while purchases remain, which shows the buy section; at the limit, the
        // OverBuyTime section with the VIP button is shown instead.
        bool st = PlayerData.playerVo.CurVipCfg.buy_gold_everyday > PlayerData.playerVo.buyGoldCount;
        OverBuyTime.SetActive(!st);
        CanBuy.SetActive(st);
        DiamondNum.text = UIBuyCoinUtil.BuyCost().ToString();
        GoldNum.text = UIBuyCoinUtil.BuyWillGet().ToString();
    }

    protected override void OnHidePanel()
    {
        if (ChangeGrid != null)
        {
            // The grid is disposed before base hiding, then unused assets are unloaded.
            ChangeGrid.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    public void CreateEff()
    {
        // The effect prefab is loaded once and kept, while every call adds another copy under the
        // panel.
        if (FX_dianjin == null)
        {
            FX_dianjin = AssetMgr.LoadFx("FX_dianjin");
        }
        GameUtil.AddChild(gameObject, FX_dianjin);
    }
}
