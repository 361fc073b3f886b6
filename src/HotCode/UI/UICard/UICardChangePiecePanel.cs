/*
 * A dialog for changing a card piece. The caller passes a UICardChangePieceData through PanelData.
 * The panel binds a name label and two UINeedItem slots, fills them when shown, and wires its
 * three buttons to delegates the owner assigns. Those delegates must be set before AddDelegate
 * runs, because AddDelegate copies their current values onto the listeners.
 */
using UnityEngine;
using UIFramework;

public class UICardChangePieceData
{
	public ItemCfg item;
	public int num;

	public UICardChangePieceData(ItemCfg item, int num)
	{
		this.item = item;
		this.num = num;
	}
}

public class UICardChangePiecePanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnChangeOne;
	public UIEventListener.VoidDelegate OnChangeMany;
	public UIEventListener.VoidDelegate OnClose;
	internal UICardChangePieceData data;

	private UILabel PieceName;
	private UINeedItem pieceItem;
	private UINeedItem costItem;

	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		PieceName = GameObjectUtil.FindChildComponent<UILabel>(transform, "PieceName");
		pieceItem = new UINeedItem(GameObjectUtil.FindChildGO(transform, "Piece"));
		costItem = new UINeedItem(GameObjectUtil.FindChildGO(transform, "Cost"));
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeOneBtn")).onClick = OnChangeOne;
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeManyBtn")).onClick = OnChangeMany;
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
	}

	public override void InitData(PanelData panelData)
	{
		// InitData must run before OnShowPanel, which reads data. The cast throws if
		// panelData.data holds another type.
		data = (UICardChangePieceData)panelData.data;
	}

	protected override void OnShowPanel()
	{
		PieceName.text = data.item.name;
		pieceItem.UpdateData(new ItemData(data.item.id, data.num));
		// Only the first needItem entry is shown as the cost, and an empty list throws here.
		costItem.UpdateData(data.item.needItem[0]);
	}

	/// <summary>
	/// Calls RefreshData on both slots without passing new ItemData, so the item set in OnShowPanel
	/// stays and only what the slots re-read changes.
	/// </summary>
	public void RefreshNum()
	{
		pieceItem.RefreshData();
		costItem.RefreshData();
	}
}
