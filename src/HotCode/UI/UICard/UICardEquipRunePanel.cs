/*
 * Lists rune items for a card slot. When shown, it displays the equipped rune in nowInfo and
 * leaves afterInfo empty. It greys the up button always, and the down button when nothing is
 * equipped. It then lists every bag item whose child type is in the limitType of the crystal
 * config for data.aren. Bag item views are pooled in itemList and reused on each show. Clicking
 * one leaves it as the only selected item and posts Card_RuneOnSelect with its goods, so any
 * reaction belongs to the listeners of that message.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class CardEquipRuneData
{
	public RuneType aren;
	public long CardId;
	public ItemCfg Current;
	public int grid;
}

public class UICardEquipRunePanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnClose;
	public UIEventListener.VoidDelegate OnDown;
	public UIEventListener.VoidDelegate OnUp;
	internal CardEquipRuneData data;
	internal UICardRuneInfoItem afterInfo;
	internal GameObject Btn_Up;

	private UICardRuneInfoItem nowInfo;
	private GameObject Btn_Down;
	private UIGrid grid;
	/// <summary>
	/// Shared by every pooled bag item. It is built once in OnBindPanelElements with OnItemClick as
	/// the handler.
	/// </summary>
	private BagItemNture nture;
	private List<UIBagItem> itemList = new List<UIBagItem>();

	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		nowInfo = new UICardRuneInfoItem(GameObjectUtil.FindChildGO(transform, "NowInfo"));
		afterInfo = new UICardRuneInfoItem(GameObjectUtil.FindChildGO(transform, "AfterInfo"));
		Btn_Up = GameObjectUtil.FindChildGO(transform, "Btn_Up");
		Btn_Down = GameObjectUtil.FindChildGO(transform, "Btn_Down");
		grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Scroll View/Grid");
		nture = new BagItemNture(OnItemClick, 1f, true, false, true);
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
		MyEventListener.Get(Btn_Down).onClick = OnDown;
		MyEventListener.Get(Btn_Up).onClick = OnUp;
	}

	public override void InitData(PanelData panelData)
	{
		data = (CardEquipRuneData)panelData.data;
	}

	protected override void OnShowPanel()
	{
		nowInfo.UpdateItem(data.Current);
		afterInfo.UpdateItem();
		ColorUtil.Gray(Btn_Up, true);
		if (data.Current == null)
			ColorUtil.Gray(Btn_Down, true);
		else
			ColorUtil.Colour(Btn_Down);

		List<EChildItemType> limit = BaseCfgHelper<CrystalCfgHelper, CrystalCfg>.instance.GetCfg(data.aren).limitType;
		List<GoodsSVo> runes = PureSingleton<UIBagDataMgr>.instance.bagAllList.FindAll(a => limit.Contains(a.Cfg.childType));
		// The pool only grows. With 5 views pooled and 3 runes found, nothing is created and views
		// 3 and 4 are hidden. With 7 runes found, two more views are created.
		for (int i = itemList.Count; i < runes.Count; i++)
			itemList.Add(BagItemUtil.GetBagItem(grid.gameObject, nture));
		for (int i = 0; i < itemList.Count; i++)
		{
			// Selection is cleared on every pooled view, hidden ones included, so a reopened panel
			// starts with nothing selected.
			itemList[i].SetSelected(false);
			if (i < runes.Count)
				itemList[i].UpdateItem(runes[i]);
			else
				itemList[i].go.SetActive(false);
		}
		grid.repositionNow = true;
	}

	private void OnItemClick(UIBagItem item)
	{
		itemList.ForEach(a => a.SetSelected(false));
		item.SetSelected(true);
		MessageCenter.PostMessage(EMessage.Card_RuneOnSelect, item.goodsVo);
	}
}
