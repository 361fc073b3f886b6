/*
 * Binds one row of the gold-purchase history grid, which shows the diamond cost, the gold gained
 * and a crit text for a BuyGoldRecordVo. Labels are found by child path when the grid binds the
 * row. The object overload lets the grid pass data without knowing the record type.
 */
using UnityEngine;

public class UIBuyCoinChangeItem : GridPartItem, IDispose
{
    UILabel DiamondNum;
    UILabel GoldNum;
    UILabel CritsNum;

    public UIBuyCoinChangeItem() { }

    public UIBuyCoinChangeItem(GameObject go)
    {
        this.go = go;
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        // The "jinbi" sprite serves as the row's widget for the base GridPartItem.
        widget = GameObjectUtil.FindChildComponent<UISprite>(go, "jinbi");
        DiamondNum = GameObjectUtil.FindChildComponent<UILabel>(go, "zuanshi/Label");
        GoldNum = GameObjectUtil.FindChildComponent<UILabel>(go, "jinbi/Label");
        CritsNum = GameObjectUtil.FindChildComponent<UILabel>(go, "baoji");
    }

    public void UpdateItem(UIShopNetVo.BuyGoldRecordVo vo)
    {
        go.SetActive(true);
        DiamondNum.text = vo.cost.ToString();
        GoldNum.text = vo.addGold.ToString();
        // The crit multiplier is turned into display text by UIBuyCoinUtil.GetCrits.
        CritsNum.text = UIBuyCoinUtil.GetCrits(vo.crits);
    }

    public override void UpdateItem(object itemData)
    {
        // itemData must be a BuyGoldRecordVo; with any other type the as-cast gives null and the
        // typed overload fails on vo.cost.
        UIShopNetVo.BuyGoldRecordVo vo = itemData as UIShopNetVo.BuyGoldRecordVo;
        UpdateItem(vo);
    }

    public void Dispose()
    {
    }
}
