/*
 * Keeps a LoopGrid of UINewEquipItem cells made from the "UI_Equip/PART_New_Equip" path. The cells
 * sit under "Grid" and scroll with this object's UIScrollView. UpdateList copies the EquipCfgs
 * into an object list for ResetData, RefreshData asks each cell to recount, and Dispose releases
 * the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UINewEquipListView : IDispose
{
    internal GameObject go;
    LoopGrid<UINewEquipItem> itemGrid;

    public UINewEquipListView(GameObject go)
    {
        this.go = go;

        //网格
        this.itemGrid = new LoopGrid<UINewEquipItem>(go.FindChild("Grid"), "UI_Equip/PART_New_Equip", go.GetComponent<UIScrollView>());

        //宽度、高度、列数
        this.itemGrid.SetGridMessage(160, 210, 5);
    }

    /// <summary>
    /// 更新列表
    /// </summary>
    /// <param name="equipList"></param>
    internal void UpdateList(List<EquipCfg> equipList)
    {
        List<object> datas = new List<object>();
        equipList.ForEach(a => { datas.Add(a); });
        itemGrid.ResetData(datas);
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshData()
    {
        itemGrid.ForeachItem(a=> { a.RefreshData(); });
    }
    public void Dispose()
    {
        itemGrid?.Dispose();
    }
}
