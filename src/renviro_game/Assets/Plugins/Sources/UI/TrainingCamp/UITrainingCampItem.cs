/*
 * Binds one entry of the camp's usable-goods list: name, icon, description and count, plus Normal
 * and Selected states. Selection is shared with the owning UITrainingCampPanel. Selecting an item
 * writes its baseId into the panel's OnSelect, which clears every item and recomputes which cards
 * may take the goods. Rebinding an item restores its highlight by comparing its baseId with
 * OnSelect.
 */
using UnityEngine;

public class UITrainingCampItem : GridPartItem, IDispose
{
	private GameObject Normal;

	private UILabel ItemNameLabel;

	private GameObject Selected;

	private UITexture IconTexture;

	private UILabel ItemExplainLabel;

	private UILabel ItemNum;

	private GoodsSVo CurData;

	internal bool IsSelect
	{
		get
		{
			// The Selected child's active flag is the only record of selection on the item itself.
			return this.Selected.activeSelf;
		}
		set
		{
			if (value)
			{
				// This assignment clears all items first, so the two SetActive calls below must
				// run after it for this item to stay highlighted.
				UITrainingCampPanel uITrainingCampPanel = base.parentPanel as UITrainingCampPanel;
				uITrainingCampPanel.OnSelect = this.CurData.baseId;
			}
			this.Normal.SetActive(!value);
			this.Selected.SetActive(value);
		}
	}

	public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		this.Normal = GameObjectUtil.FindChild(go, "Normal");
		this.ItemNameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Normal/ItemNameLabel");
		this.Selected = GameObjectUtil.FindChild(go, "Selected");
		this.IconTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "Itemdi/IconTexture");
		this.ItemExplainLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Itemdi/ItemExplainLabel");
		this.ItemNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Itemdi/ItemNum");
		MyEventListener.Get(go).onClick = delegate(GameObject g)
		{
			this.IsSelect = !this.IsSelect;
			// A click that deselects also clears the panel's selection; deselecting through the
			// setter alone would not.
			if (!this.IsSelect)
			{
				UITrainingCampPanel uITrainingCampPanel = base.parentPanel as UITrainingCampPanel;
				uITrainingCampPanel.OnSelect = 0;
			}
		};
	}

	protected override bool GetVisible()
	{
		if (this.IsSelect)
		{
			return this.Selected.GetComponent<UIWidget>().isVisible;
		}
		return this.Normal.GetComponent<UIWidget>().isVisible;
	}

	public override void UpdateItem(object itemData)
	{
		GoodsSVo data = itemData as GoodsSVo;
		this.UpdateItem(data);
	}

	public void UpdateItem(GoodsSVo data)
	{
		this.CurData = data;
		this.ItemNameLabel.text = data.Cfg.name;
		this.IconTexture.mainTexture = AssetMgr.LoadIcon(data.Cfg.icon);
		this.ItemExplainLabel.text = data.Cfg.description;
		this.ItemNum.text = data.goodsNum.ToString();
		UITrainingCampPanel uITrainingCampPanel = base.parentPanel as UITrainingCampPanel;
		this.IsSelect = (data.baseId == uITrainingCampPanel.OnSelect);
	}

	public void Dispose()
	{
		if (this.IconTexture)
		{
			this.IconTexture.mainTexture = null;
		}
	}
}
