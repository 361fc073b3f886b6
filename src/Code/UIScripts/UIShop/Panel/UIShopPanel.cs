/*
 * Shop window that switches between shop tabs and shows the chosen shop's goods, currencies and
 * next refresh time. OnBindPanelElements builds the tab group and grays locked tabs. Selecting a
 * tab runs CheckShop, then OnShopTapChange, which updates the currency widgets. It then either
 * renders cached ShopData through JustRefreshView or hides the list while UIShopDataMgr requests
 * the data. InitData stores the tab to open, and OnShowPanel reapplies it through the group.
 * SetIsBuy and SetGroup act only when their shop is the selected tab.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIShopPanel : UIBasePanel
{

    private UIShopItemListView itemListView;
    private GameObject Currency;
    private UISprite CurrencyIcon;
    private UILabel currencyNum;
    private UISprite costIcon;
    private UILabel costNum;
    private UILabel RefreshTime;
    /// <summary>
    /// Its value is the selected tab as an int, cast to UIShopTap throughout.
    /// </summary>
    internal UIGroup ShopTapGroup;
    /// <summary>
    /// AddDelegate copies whatever delegate this holds at that moment onto the refresh button.
    /// </summary>
    public UIEventListener.VoidDelegate OnRefresh;
    /// <summary>
    /// Tab to open on show. InitData sets it, and so does every CheckShop call, even one that
    /// rejects the tab.
    /// </summary>
    private UIShopTap shopTap;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        itemListView = new UIShopItemListView(transform.FindChildGO("Animation/Panel"));
        Currency = transform.FindChildGO("Animation/Currency");
        CurrencyIcon = transform.FindChildComponent<UISprite>("Animation/Currency/CurrencyIcon");
        currencyNum = transform.FindChildComponent<UILabel>("Animation/Currency/Num");
        costIcon = transform.FindChildComponent<UISprite>("Animation/CostCurrency/CurrencyIcon");
        costNum = transform.FindChildComponent<UILabel>("Animation/CostCurrency/Num");
        RefreshTime = transform.FindChildComponent<UILabel>("Animation/NextTime/RefreshTime");
        var go = transform.Find("Animation/ShopTap");
        List<GameObject> ShopTapGoes = new List<GameObject>();
        // Tab buttons are looked up by the names Btn_0, Btn_1 and so on, one per child of ShopTap,
        // so the child count and the naming must match.
        for (int i = 0; i < go.childCount; i++)
        {            
            var child =go.FindChildGO("Btn_" + i);
            bool b = false;
            switch (i)
            {
                case (int)UIShopTap.Tactics:
                    b = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Arena, false) == OpenFlag.Open;
                    break;
                case (int)UIShopTap.Train:
                    b = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Training, false) == OpenFlag.Open;
                    break;
                case (int)UIShopTap.Guild:
                    b = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Guild, false) == OpenFlag.Open;
                    break;
                case (int)UIShopTap.Food:
                    b = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Food, false) == OpenFlag.Open;
                    break;
                case (int)UIShopTap.Friend:
                    b = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Friend, false) == OpenFlag.Open;
                    // The Friend tab is also hidden outright while it is locked.
                    if (!b)
                    {
                        child.SetActive(false);   
                    }
                    break;
                default:
                    b = true;
                    break;
            }
            if (b)
            {
                child.Colour();
            }
            else
            {
                child.Gray();
            }
            ShopTapGoes.Add(child);
        }
        ShopTapGroup = new UIGroup(ShopTapGoes, OnShopTapChange,CheckShop);

    }

    private bool CheckShop(int index)
    {

        
        // The tab is recorded before the check, so a rejected tab is still the one OnShowPanel
        // will reopen.
        this.shopTap = (UIShopTap)index;
        switch ((UIShopTap)index)
        {

            case UIShopTap.Tactics:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Arena, true) == OpenFlag.Open;

            case UIShopTap.Train:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Training, true) == OpenFlag.Open;

            case UIShopTap.Guild:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Guild, true) == OpenFlag.Open;

            case UIShopTap.Food:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Food, true) == OpenFlag.Open;
  
            case UIShopTap.Friend:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Friend, true) == OpenFlag.Open;
            default:
                return true;
                
        }
    }

    /// <summary>
    /// 商店类型改变
    /// </summary>
    private void OnShopTapChange(int index)
    {
        UIShopTap tap = (UIShopTap)index;
        ShopType type = UIShopUtil.GetShopType(tap);
        CurrencyIcon.spriteName = UIShopUtil.GetIconName(tap);
        costIcon.spriteName = UIShopUtil.GetIconName(MoneyType.Diamonds);
        RefreshCurMoney();
        // Shows 0 until JustRefreshView reads the real refresh cost from cached data.
        costNum.text = "0";
        // The shop-currency counter is hidden on the Common tab.
        Currency.SetActive(!(tap == UIShopTap.Common));

        // ContainsKey also sends GetShopInfo when the data is missing. The list stays empty until
        // the reply arrives and SetData posts Shop_Refresh_Data.
        if (!PureSingleton<UIShopDataMgr>.instance.ContainsKey(type))
        {
            itemListView.HideAll();
            return;
        }
        JustRefreshView(tap);
    }


    /// <summary>
    /// 仅仅刷新界面
    /// </summary>
    internal void JustRefreshView(UIShopTap tap,bool resetToTop=true)
    {
        ShopType type = UIShopUtil.GetShopType(tap);
        // The indexer needs the shop to be cached already; OnShopTapChange checks this first.
        ShopData data = PureSingleton<UIShopDataMgr>.instance.allShopData[type];
        // The cost comes from the BuyCountCfg for the next refresh: with 2 refreshes today, entry
        // 3's refreshShop is shown.
        BuyCountCfg refreshNumCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(data.refreshCountToDay + 1);
        costNum.text = refreshNumCfg.refreshShop.ToString();
        itemListView.UpdateList(data.shopItems, data.itemSold, resetToTop);
    }

    protected override void OnShowPanel()
    {
        // Any just-sold goods open the sell summary panel on top.
        if (PureSingleton<UIBagDataMgr>.instance.GetJustSell().Count > 0)
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop_SellGoods);
        UpdateRefreshTime();
        ShopTapGroup.Change((int)shopTap);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.FindChildGO("Animation/RefreshBtn")).onClick = OnRefresh;
    }

    /// <summary>
    /// 设置分组（右侧）
    /// </summary>
    public void SetGroup(UIShopTap tap)
    {
        int index = (int)tap;
        // Only the tab that is already selected is re-applied, which reruns its change handler;
        // other tabs are left alone.
        if (ShopTapGroup.value != index)
            return;
        ShopTapGroup.Change(index);
    }

    /// <summary>
    /// 刷新当前分组的钱
    /// </summary>
    public void RefreshCurMoney()
    {
        UIShopTap tap = (UIShopTap) ShopTapGroup.value;
        // The tab's money type is cast to int and used as an item ID in the bag to get the
        // balance.
        currencyNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)UIShopUtil.GetMoneyType(tap)).ToString();
    }
    /// <summary>
    /// 购买物品
    /// </summary>
    public void SetIsBuy(ShopType type, int index)
    {
        int tapIndex = (int)UIShopUtil.GetShopTap(type);
        // Data for a shop that is not on screen is already flagged in UIShopDataMgr and shows once
        // that tab is opened.
        if (ShopTapGroup.value != tapIndex)
            return;
        itemListView.SetIsBuy(index);
    }

    public override void InitData(PanelData panelData)
    {
        // With no panel data, the panel opens tab value 0.
        shopTap = (UIShopTap) (panelData == null ? 0 : (UIShopTap) panelData.data);
    }

    public void UpdateRefreshTime()
    {
         RefreshTime.text = PureSingleton<UIShopDataMgr>.instance.nextRefreshTime;
    }

    protected override void OnHidePanel()
    {
        if (itemListView != null)
        {
            // Releases the grid cells before the base hide; unused assets are unloaded afterwards.
            itemListView.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
