/*
 * Displays one mail attachment in a grid cell, either an item with its count or a card with its
 * star rating, with icon and name looked up in the matching config. UpdateItem(object) clears both
 * stored values and keeps whichever type matches. A value of neither type leaves the cell active
 * with its earlier contents. Dispose drops the icon texture reference.
 */
using UnityEngine;

public class UIEMailGoodsItem : GridPartItem, IDispose
{
    private UITexture ItemIcon;
    private UILabel ItemName;
    private UILabel ItemNumber;

    private MailItemVo itemData;
    private MailCardVo cardData;

    public UIEMailGoodsItem() { }

    public UIEMailGoodsItem(GameObject go)
    {
        // Binds with no parent panel.
        OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        // Sets the inherited widget field to the background sprite.
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Sprite/bg");
        ItemIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "ItemIcon");
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemName");
        ItemNumber = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemNumber");
    }

    public override void UpdateItem(object itemData)
    {
        this.itemData = null;
        cardData = null;
        if (itemData is MailItemVo) {
            this.itemData = itemData as MailItemVo;
        }
        else if (itemData is MailCardVo) {
            cardData = itemData as MailCardVo;
        }
        UpdateItem();
    }

    public void UpdateItem()
    {
        go.SetActive(true);
        if (itemData != null) {
            ItemCfg cfg = ItemCfgHelper.instance.GetCfg(itemData.itemId);
            ItemIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
            // An item with num 5 shows "X5".
            ItemNumber.text = "X" + itemData.num;
            ItemName.text = cfg.name;
        }
        else if (cardData != null) {
            CardCfg cfg = CardCfgHelper.instance.GetCfg(cardData.cardId);
            ItemIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
            // A card with star 3 shows "3★".
            ItemNumber.text = cardData.star + "★";
            ItemName.text = cfg.name;
        }
    }

    public void Dispose()
    {
        // Unity's bool conversion is false both for null and for a destroyed component.
        if (ItemIcon) {
            ItemIcon.mainTexture = null;
        }
    }
}
