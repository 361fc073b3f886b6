/*
 * Shows a list of equipment in a LoopGrid under the panel's scroll view and can clear the
 * selection on every item. Build it once with the panel root, call UpdateList whenever the shown
 * list changes, and call Dispose when the panel hides.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBaseEquipListView : IDispose
{
	internal GameObject go;
	internal LoopGrid<UIBaseEquipItem> equipGrid;
	private UIEquipBasePanel parentPanel;

	public UIBaseEquipListView(GameObject go, UIEquipBasePanel parent)
	{
		this.go = go;
		parentPanel = parent;
		equipGrid = new LoopGrid<UIBaseEquipItem>(GameObjectUtil.FindChild(go, "Grid"), "UI_Equip/PART_Full_Equip", go.GetComponent<UIScrollView>()
		, null);
		equipGrid.parentPanel = parent;
		equipGrid.SetGridMessage(168, 210, 3);
	}

	public void UpdateList(List<Equipment> mEquipmentList)
	{
		List<object> datas = new List<object>();
		// ResetData takes a List<object>, so the equipment references are copied into a new
		// untyped list; a null argument throws here.
		mEquipmentList.ForEach(a => datas.Add(a));
		equipGrid.ResetData(datas);
	}

    /// <summary>
    /// 将全部装备都设置为没选中
    /// </summary>
	public void SetAllNotSelect()
	{
		equipGrid.ForeachItem(a=>a.SetSelected(false));
	}

	public void Dispose()
	{
		if (equipGrid != null) equipGrid.Dispose();
	}
}
