/*
 * Shows a purchase dialog offering one or ten units of a single item, priced in diamonds. InitData
 * chooses the item from the panel data and fills the title, the two item slots and the two price
 * labels. The three click delegates are copied onto the buttons in AddDelegate, so the owner must
 * set them before that call; a delegate assigned later never reaches the buttons. On hide, the two
 * item slots are disposed and unused assets are unloaded.
 */
using UIFramework;
using UnityEngine;

public class UIMiningBuyBombPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnBuyOne;
    public UIEventListener.VoidDelegate OnBuyTen;
    public UIEventListener.VoidDelegate OnClose;
    UILabel Title, MoneyNum1, MoneyNum10;
    UIBagItem Item1, Item10;
    internal int buyID;

    /// <summary>
    /// Used when the panel is opened without data.
    /// </summary>
    const int DefaultBuy = UIBagConst.BombID;

    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Title/TitleLabel");
        Item1 = new UIBagItem(GameObjectUtil.FindChildGO(transform, "BuyItem/PART_Item_1"));
        Item10 = new UIBagItem(GameObjectUtil.FindChildGO(transform, "BuyItem/PART_Item_10"));
        MoneyNum1 = GameObjectUtil.FindChildComponent<UILabel>(transform, "Buy1Btn/Diamonds/Label");
        MoneyNum10 = GameObjectUtil.FindChildComponent<UILabel>(transform, "Buy10Btn/Diamonds/Label");
    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void AddDelegate()
    {
        // The delegate's current value is copied onto the listener here, so reassigning OnBuyOne
        // afterwards does not change what the button calls.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Buy1Btn")).onClick = OnBuyOne;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Buy10Btn")).onClick = OnBuyTen;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // Null panel data falls back to the bomb item; otherwise data must box an int item id, or
        // the cast throws.
        buyID = panelData == null ? DefaultBuy : (int)panelData.data;

        Title.text = Language.text("UI_Mining_buyboom", ItemCfgHelper.instance.GetItemName(buyID));
        Item1.UpdateItem(buyID, 1);
        Item10.UpdateItem(buyID, 10);

        // The ten-unit price is always ten times the single price, e.g. a cost of 20 shows "20"
        // and "200". An id matching none of the three branches leaves both price labels with
        // whatever text they already had.
        if (buyID == DefaultBuy) {
            MoneyNum1.text = WorldRule.mining_buyBomb_cost_diamond.ToString();
            MoneyNum10.text = (WorldRule.mining_buyBomb_cost_diamond * 10).ToString();
        }
        else if (buyID == UIBagConst.ClearCard) {
            MoneyNum1.text = WorldRule.buyClearCard_cost_diamond.ToString();
            MoneyNum10.text = (WorldRule.buyClearCard_cost_diamond * 10).ToString();
        }
        else if (buyID == WorldRule.workshop_speed_up) {
            MoneyNum1.text = WorldRule.workshop_speed_cost.ToString();
            MoneyNum10.text = (WorldRule.workshop_speed_cost * 10).ToString();
        }
    }

    protected override void OnHidePanel()
    {
        if (Item1 != null) {
            Item1.Dispose();
        }

        if (Item10 != null) {
            Item10.Dispose();
        }

        base.OnHidePanel();
        // Runs after the base hide so the disposed item slots' assets can be released.
        Resources.UnloadUnusedAssets();
    }
}
