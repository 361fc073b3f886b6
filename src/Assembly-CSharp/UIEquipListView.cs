/*
 * Fills a scrolling grid of equipment rows for UIChangeEquipPanel, creating rows from a prefab as
 * needed and reusing them. UpdateList first resets the panel's selection to the worn equipment. It
 * then grows the row list, fills and shows the rows in use, hides the rest, repositions the grid
 * and scrolls back to the top.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipListView : IDispose
{
    private UIGrid grid;
    private UnityEngine.GameObject Equip_Prefab;
    private List<UIEquipItem> itemList = new List<UIEquipItem>();
    private UIChangeEquipPanel parentPanel;
    private UIScrollView scrollView;

    public UIEquipListView(UnityEngine.GameObject go, UIChangeEquipPanel parent)
    {
        this.parentPanel = parent;
        this.scrollView = go.GetComponent<UIScrollView>();
        this.grid = go.transform.Find("Grid").GetComponent<UIGrid>();
    }

    private void CreateCardItem()
    {
        if (this.Equip_Prefab == null)
        {
            this.Equip_Prefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_Equip");
        }
        UnityEngine.GameObject obj2 = GameObjectUtil.AddChild(this.grid.gameObject, this.Equip_Prefab);
        // Each row is named after its creation index, so a reused row keeps the same name.
        string name = "Guide_Card_ChangeEquipItem" + this.itemList.Count;
        this.itemList.Add(new UIEquipItem(obj2, this.parentPanel, name));
    }

    public void UpdateList(List<Equipment> list)
    {
        this.parentPanel.OnSelect = this.parentPanel.NowEquipment;
        for (int i = this.itemList.Count; i < list.Count; i++)
        {
            this.CreateCardItem();
        }
        for (int i = 0; i < this.itemList.Count; i++)
        {
            // Rows beyond the list length are hidden but kept for reuse.
            this.itemList[i].go.SetActive(i < list.Count);
            if (i < list.Count)
            {
                this.itemList[i].UpdateData(list[i]);
            }
        }
        this.grid.repositionNow = true;
        ScrollViewUtil.ResetPositionToTop(this.scrollView);
    }

    public void Dispose()
    {
        if (this.itemList != null)
        {
            // Forwards Dispose to each row, and the list itself is kept.
            this.itemList.ForEach(item => item.Dispose());
        }
    }

    internal void SetNotSelect()
    {
        this.itemList.ForEach(a => a.SetSelect(false));
    }
}
