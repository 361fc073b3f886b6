/*
 * Lists the food ingredients and eatables in the bag as a grid of reusable item widgets and shows
 * the clicked item's name and description. It posts WorkShop_OnCook when the cook button is
 * clicked. Item clicks go through OnItemClick into the CurSelect setter, which keeps one widget
 * highlighted, and UICookNeedItem reads CurSelect to fill a cooking slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBeforCookingView : UIBaseView {
    private UICookingPanel cookPanel;

    /// <summary>
    /// Pool of item widgets that only grows; entries beyond the current food count are hidden, not
    /// destroyed.
    /// </summary>
    List<UIBagItem> itemList = new List<UIBagItem>();
    private UIBagItem curSelect;

    UILabel ItemNameLabel;
    UILabel ItemInforLabel;
    UIGrid grid;
    GameObject PART_Item;
    /// <summary>
    /// Internal so UICookingPanel.SetBtnType can gray or colour it.
    /// </summary>
    internal GameObject CookBtn;

    public UIBeforCookingView(GameObject go, UICookingPanel cook)
        : base(go)
    {
        cookPanel = cook;
        ItemNameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemInfor/ItemNameLabel");
        ItemInforLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemInfor/ItemInforLabel");
        grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "MyFoodPanel/Grid");

        CookBtn = GameObjectUtil.FindChild(go, "Guide_MiningProject_ConfirmBtn");
        MyEventListener.Get(CookBtn).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.WorkShop_OnCook);
        };
    }

    internal UIBagItem CurSelect
    {
        get
        {
            return curSelect;
        }
        set
        {
            // Unhighlights the previous selection before switching, so at most one widget shows as
            // selected.
            if (curSelect != null)
                curSelect.SetSelected(false);

            curSelect = value;
            if (curSelect != null)
            {
                curSelect.SetSelected(true);
                ItemNameLabel.text = curSelect.goodsVo.Cfg.name;
                ItemInforLabel.text = curSelect.goodsVo.Cfg.description;
            }
            else
                ItemNameLabel.text = ItemInforLabel.text = string.Empty;
        }
    }

    public override void UpdateView()
    {
        go.SetActive(true);
        CurSelect = null;
        // This local shadows the pooled field: it holds the filtered goods, while this.itemList
        // holds the widgets. For example, with 5 pooled widgets and 3 foods, none are created,
        // widgets 0–2 are filled and 3–4 hidden; with 7 foods, 2 more are created first.
        var itemList = PureSingleton<UIBagDataMgr>.instance.bagAllList.FindAll(a => a.Cfg.childType == EChildItemType.Food_Ingredients || a.Cfg.childType == EChildItemType.Food_Eatables);

        for (int i = this.itemList.Count; i < itemList.Count; i++)
        {
            CreateItem();
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            this.itemList[i].UpdateItem(itemList[i]);
        }
        for (int i = itemList.Count; i < this.itemList.Count; i++)
        {
            this.itemList[i].go.SetActive(false);
        }
        grid.repositionNow = true;
    }

    void CreateItem()
    {
        // The prefab is loaded on first use and reused for each later widget.
        if (PART_Item == null)
        {
            PART_Item = AssetMgr.LoadUIPrefab("UI_Bag/PART_Item");
        }
        GameObject ins = GameObjectUtil.AddChild(grid.gameObject, PART_Item);
        itemList.Add(new UIBagItem(ins, new BagItemNture(OnItemClick, 1, true, false, true, cookPanel)));
    }

    void OnItemClick(UIBagItem bagitem)
    {
        CurSelect = bagitem;
    }
}
