/*
 * Confirmation popup for breaking down one equipment piece. It lists the gold and items the
 * breakdown yields, and it forwards the confirm and cancel clicks to delegates set by its owner.
 * The owner must assign OnDecompose and OnCancel before AddDelegate runs, because their current
 * values are copied onto the buttons there.
 */
using UIFramework;
using System.Collections.Generic;

public class UIDecomposePanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnDecompose;
	public UIEventListener.VoidDelegate OnCancel;
	List<UIBagItem> DecomposeItem = new List<UIBagItem>(); 
	internal Equipment equip;

	protected override void OnBindPanelElements()
	{
		var Grid = transform.Find("Panel/Grid");
		for (int i = 0; i < Grid.childCount; i++)
		{
			// Slots are found by the names PART_Item0 to PART_ItemN-1, one for each child of Grid.
			DecomposeItem.Add(new UIBagItem(Grid.Find("PART_Item" + i).gameObject));
		}
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(transform.Find("DecomposeBtn").gameObject).onClick = OnDecompose;
		MyEventListener.Get(transform.Find("CancelBtn").gameObject).onClick = OnCancel;
	}

	protected override void InitPanelProperty()
	{
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	public override void InitData(PanelData panelData)
	{
		equip = (Equipment)panelData.data;
		MadeEquipCfg cfg = MadeEquipCfgHelper.instance.GetCfg(equip.equipId);
		// Gold grows by fenjie_p for each level above 1: goldNum 100, fenjie_p 20 and lv 5 give
		// 100 + 20 * 4 = 180.
		int goldNum = cfg.goldNum + cfg.fenjie_p * (equip.lv - 1);
		// Slot 0 always holds the gold amount, shown under item id 1, so the yield items start at
		// slot 1.
		DecomposeItem[0].UpdateItem(1, goldNum);
		for (int i = 0; i < cfg.fenjieItems.Count; i++)
		{
			// Each yield item's count is raised by the equipment's star count: num 2 at star 3
			// shows 5.
			DecomposeItem[i + 1].UpdateItem(cfg.fenjieItems[i].item, cfg.fenjieItems[i].num + equip.star);
		}
		// Slots after the last yield item are hidden.
		for(int i = cfg.fenjieItems.Count + 1; i < DecomposeItem.Count; i++)
		{
			DecomposeItem[i].go.SetActive(false);
		}
	}

	protected override void OnHidePanel()
	{
		DecomposeItem?.ForEach((item)=>{item.Dispose();});
		base.OnHidePanel();
	}
}
