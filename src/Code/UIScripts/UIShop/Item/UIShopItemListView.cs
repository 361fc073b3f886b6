/*
 * Wraps a horizontal LoopGrid of UIShopItem cells. UpdateList pairs each shop ID with its sold
 * flag by position and hands them to the grid, HideAll empties the grid, and SetIsBuy marks one
 * live cell sold by its grid index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 商店物品列表
/// </summary>
public class UIShopItemListView : IDispose
{
    internal GameObject go;
    /// <summary>
    /// 物品滚动区域
    /// </summary>
    private LoopGrid<UIShopItem> shopGrid;

    public UIShopItemListView(GameObject go)
    {
        this.go = go;
        shopGrid = new LoopGrid<UIShopItem>(go.FindChild("Grid"),"UI_TopupAndShop/PART_Goods", go.GetComponent<UIScrollView>(),null,null);
        shopGrid.arrangement = Arrangement.Horizontal;
        shopGrid.SetGridMessage(215, 205, 2);
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    public void UpdateList(List<int> items, List<bool> isSold, bool resetToTop = true)
    {
        List<object> objs = new List<object>();
        for (int i = 0, count = items.Count; i < count; i++)
        {
            // isSold must hold at least items.Count entries; the i-th flag belongs to the i-th
            // shop ID.
            objs.Add(new UIShopItemData(items[i], isSold[i]));
        }
        shopGrid.ResetData(objs, resetToTop);
    }

    /// <summary>
    /// 隐藏所有物品
    /// </summary>
    public void HideAll()
    {
        shopGrid.ResetData(null);
    }

    /// <summary>
    /// 刷新已买过的物品
    /// </summary>
    public void SetIsBuy(int index)
    {
        // Only cells currently in itemList are searched; if none has this index, nothing changes
        // here.
        UIShopItem item = shopGrid.itemList.Find((UIShopItem a) => { return a.index == index; });
        if (item != null)
        {
            item.SetIsBuy();
        }
    }

    public void Dispose()
    {
        if (shopGrid != null)
        {
            shopGrid.Dispose();
        }
    }
}
