/*
 * One equipment slot view showing an icon, level, stars, an equipped marker and a selection
 * highlight. The constructor that takes a UIChangeEquipPanel parent wires the first child as a
 * button. That button clears the list's selection, stores this item's equipment as the parent's
 * OnSelect, and highlights this item. With a parent, UpdateData also sets the highlight again from
 * the parent's current selection.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using UIFramework;

public class UIEquipItem : IDispose
{
	private GameObject Selected;
	private UITexture EquipIcon;
	private UILabel EquipLv;
	private UIGrid starGrid;
    private GameObject SetCon;
	public GameObject go;
	internal UIChangeEquipPanel parent;
	private Equipment equipment;
	List<GameObject> Stars = new List<GameObject>();
	public UIEquipItem(GameObject go)
	{
		this.go = go;
		EquipIcon = go.transform.Find("Equip/EquipIcon").GetComponent<UITexture>();
		EquipLv = go.transform.Find("Equip/EquipLv").GetComponent<UILabel>();
		Selected = GameObjectUtil.FindChild(go, "Selected");
		var t = go.transform.Find("Equip/EquipStar");
		starGrid = t.GetComponent<UIGrid>();
        for (int i = 0; i < t.childCount; i++)
        {
            Stars.Add(t.Find("Star" + i).gameObject);
        }
		// SetCon is optional in the prefab; when it is absent, the equipped marker is skipped.
		t = go.transform.Find("Equip/SetCon");
		if(t != null)
		{
            SetCon = t.gameObject;
		}
		if (Selected) Selected.SetActive(false);
	}

	public UIEquipItem(GameObject go, UIChangeEquipPanel parentPanel, string name) : this(go)
	{
		parent = parentPanel;
		if (parent != null)
		{
			// The button is renamed to the given name. The click handler reads the equipment field
			// when clicked, so it reports whatever UpdateData last assigned, or null before that.
			var btn = go.transform.GetChild(0).gameObject;
			btn.name = name;
			MyEventListener.Get(btn).onClick = delegate (GameObject g)
			{
				parent.equipListView.SetNotSelect();
				parent.OnSelect = equipment;
				SetSelect(true);
			};
		}
	}

	internal void SetSelect(bool value)
	{
		if(Selected) Selected.SetActive(value);
	}

	public void UpdateData(Equipment equip)
	{
		equipment = equip;
        // The level label is hidden for an empty slot.
        EquipLv.gameObject.SetActive(equip != null);
        if (equip == null)
        {
			EquipIcon.mainTexture = null;
			EquipLv.text = string.Empty;
			for (int i = 0; i < Stars.Count; i++)
			{
				Stars[i].SetActive(false);
			}
            if(SetCon != null)SetCon.SetActive(false);
        }
        else
        {
            EquipIcon.mainTexture = AssetMgr.LoadIcon(equip.EquipCfg.icon);
            EquipLv.text = "Lv" + equip.lv;
            for (int i = 0; i < Stars.Count; i++)
            {
				Stars[i].SetActive(i < equip.star);
            }
			if(SetCon != null)SetCon.SetActive(equip.isEquip);
			// Selection is matched by equipId, not uid, so all shown pieces that share the
			// selected equipId are highlighted.
			if (Selected && parent != null) Selected.SetActive(parent.OnSelect != null && parent.OnSelect.equipId == equip.equipId);
        }
		// Repositions the star grid after the star visibility changes, for both empty and filled
		// slots.
		starGrid.repositionNow = true;
	}

	public void Dispose()
	{
		if (EquipIcon) EquipIcon.mainTexture = null;
	}
}
