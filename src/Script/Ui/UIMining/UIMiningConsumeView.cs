/*
 * Lists the items a mining project consumes in a fixed set of slots inside a grid. The constructor
 * wraps every child of "Panel" as a slot. UpdateData fills the first slots from the config's cost
 * list, hides the unused ones, and asks the grid to re-layout.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMiningConsumeView : IDispose
{
    internal GameObject go;
    UIGrid grid;
    List<UIBagItem> Items = new List<UIBagItem>();

    public UIMiningConsumeView(GameObject go)
    {
        this.go = go;
        Transform panel = GameObjectUtil.FindChildTrans(go, "Panel");
        grid = panel.GetComponent<UIGrid>();
        // Children must be named PART_Item0 up to PART_Item(n-1), one per child.
        for (int i = 0; i < panel.childCount; i++) {
            Items.Add(new UIBagItem(GameObjectUtil.FindChildGO(panel, "PART_Item" + i)));
        }
    }

    public void UpdateData(MiningSweepCfg cfg)
    {
        // Assumes the cost list is no longer than the slot count; a longer list would index past
        // Items.
        for (int i = 0; i < cfg.costItem.Count; i++) {
            Items[i].UpdateItem(cfg.costItem[i]);
        }
        for (int i = cfg.costItem.Count; i < Items.Count; i++) {
            Items[i].go.SetActive(false);
        }
        // Makes the grid re-lay out the remaining visible slots.
        grid.repositionNow = true;
    }

    public void Dispose()
    {
        if (Items != null)
            Items.ForEach(item => { item.Dispose(); });
    }
}
