/*
 * Each shop grid cell is driven by UIShopItemData, which pairs a ShopCfg ID with a sold flag.
 * UpdateItem looks up the ShopCfg, fills the price, name and item icon, and toggles the SaleEnd
 * marker. That marker doubles as the sold state, so IsSold reads it and SetIsBuy only has to show
 * it. A tap checks the config, the sold state and the player's money, then opens a confirm dialog
 * whose OnBuy sends the purchase request. A long press shows item details. OnBindItemElements
 * fills the widget fields, so it must run before any UpdateItem.
 */
using UnityEngine;
public class UIShopItemData
{
    public int shopID;
    public bool isSold;
    public UIShopItemData(int shopID,bool isSold)
    {
        this.shopID = shopID;
        this.isSold = isSold;
    }
}
/// <summary>
/// 商店物品
/// </summary>
public class UIShopItem : GridPartItem,IDispose
{
    private UISprite MoneyIcon;
    private UILabel MoneyNum;
    private UILabel ItemName;
    private UIBagItem SellItem;
    private GameObject SaleEnd;

    /// <summary>
    /// 当前数据
    /// </summary>
    internal ShopCfg curCfg;

    /// <summary>
    /// 是否被买走
    /// </summary>
    internal bool IsSold
    {
        // Sold state is not stored separately; it is whatever the SaleEnd marker shows, as set by
        // UpdateItem or SetIsBuy.
        get { return SaleEnd.activeSelf; }
        set { SaleEnd.SetActive(value); }
    }

    public UIShopItem()
    {

    }
    public UIShopItem(GameObject go)
    {
        this.go = go;
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        MoneyIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "Price/zuan");
        MoneyNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Price/NumLabel");
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");
        SellItem = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
        SaleEnd = GameObjectUtil.FindChild(go, "SaleEnd");
        MyEventListener.Get(go).onClick = (g) =>
        {
            // curCfg stays null after UpdateItem got an unknown shop ID, so the tap only logs.
            if (curCfg == null)
            {
                OutLog.LogError("Error--- ShopItemClick  Cfg is null.");
                return;
            }
            if (IsSold)
            {
                UIDialog.JustShowText("ui_shop_isSold");
                return;
            }

            // The confirm dialog appears only when the player has enough of curCfg.moneyType;
            // otherwise this handler does nothing further.
            if (UIBagUtil.CheckMoneyEnough(curCfg.moneyType, curCfg.moneyNum))
                UIDialog.ShowTwoBtn(UIShopUtil.GetBuyTips(curCfg), "ui_Confirm", "ui_Cancel", OnBuy);
        };

        MyEventListener.Get(go).AddDelayPress((g, b) =>
            {
                // b true opens the item details panel at this cell's UI position; b false hides it
                // again.
                if (b) 
                {
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ItemDetails, new UIFramework.PanelData(new UIBagItemDetailsData(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(curCfg.itemId), go.transform.UIPosition())));
                }
                else
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.ItemDetails);
                }

            }, 300);
    }

    private void OnBuy()
    {
        ShopType type = curCfg.pos;
        // index is this cell's grid index. The reply's index later flags itemSold in UIShopDataMgr
        // and is used to find this cell again.
        UIShopRequest.BuyItem(type, index);
        if (curCfg.moneyType == MoneyType.Diamonds)
        {
            TDGAUtil.OnPurchase("购买商城物品", 1, curCfg.moneyNum);
        }
    }

    public override void UpdateItem(object itemData)
    {
        // itemData must be a UIShopItemData; any other type makes the as-cast null and the next
        // line throws.
        UIShopItemData Data = itemData as UIShopItemData;
        UpdateItem(Data.shopID, Data.isSold);
    }

    internal void UpdateItem(int shopID, bool isSold)
    {
        curCfg = BaseCfgHelper<ShopCfgHelper, ShopCfg>.instance.GetCfg(shopID);
        if (curCfg == null)
        {
            // Returning here leaves the previous widgets showing while curCfg is now null.
            OutLog.LogError("商品ID有误,ID=" + shopID);
            return;
        }
        MoneyIcon.spriteName = UIShopUtil.GetIconName(curCfg.moneyType);
        MoneyNum.text = curCfg.moneyNum.ToString();
        ItemName.text = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName(curCfg.itemId);
        SellItem.UpdateItem(curCfg.itemId, curCfg.number);
        SaleEnd.SetActive(isSold);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    internal void SetIsBuy()
    {
        SaleEnd.SetActive(true);
    }

    public void Dispose()
    {
        if (SellItem != null)
            SellItem.Dispose();
    }
}
