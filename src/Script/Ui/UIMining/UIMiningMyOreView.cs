/*
 * Shows the player's owned ores in a grid of bag items, reusing slots between refreshes.
 * UpdateList grows the slot list when it has fewer slots than goods, fills one slot per good,
 * hides any extra slots and re-lays out the grid. The constructor and RefreshData both draw from
 * the mineral list in the item config.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMiningMyOreView : IDispose
{
    UIGrid grid;
    List<UIBagItem> itemList = new List<UIBagItem>();

    public UIMiningMyOreView(GameObject go)
    {
        grid = go.transform.Find("Grid").GetComponent<UIGrid>();
        UpdateList(ItemCfgHelper.instance.MineralList);
    }

    public void UpdateList(List<ItemCfg> mGoodsList)
    {
        // Slots are only added, never removed; surplus slots are hidden by the loop below.
        if (itemList.Count < mGoodsList.Count) {
            for (int i = itemList.Count; i <= mGoodsList.Count; i++) {
                CreateGoodsItem();
            }
        }

        for (int j = 0; j < itemList.Count; j++) {
            if (j < mGoodsList.Count) {
                itemList[j].go.SetActive(true);
                itemList[j].UpdateItem(mGoodsList[j], true);
            }
            else {
                itemList[j].go.SetActive(false);
            }
        }
        grid.repositionNow = true;
    }

    void CreateGoodsItem()
    {
        // Each new slot is parented under the grid's game object.
        itemList.Add(BagItemUtil.GetBagItem(grid.gameObject));
    }

    public void RefreshData()
    {
        UpdateList(ItemCfgHelper.instance.MineralList);
    }

    public void Dispose()
    {
        if (itemList != null)
            itemList.ForEach(item => { item.Dispose(); });
    }
}
