/*
 * Detailed card for one equipment piece: name, icon, star row, current and next level, and fixed
 * and additional attribute rows. Star and attribute slots are gathered from the prefab by child
 * count. UpdateData fills them from an Equipment and shows a next-level preview only when isUpLv
 * is true. Dispose releases the icon texture reference.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备讯息界面
/// </summary>
public class UIEquipInfoView : IDispose
{
	public GameObject go;
	UILabel EquipName;
	UITexture EquipIcon;
	List<GameObject> EquipStar = new List<GameObject>();
	UIGrid StarGrid;
	UILabel ThisLv;
	UILabel NextLv;
	List<UIAttributeItem> FixedAttributes = new List<UIAttributeItem>();
	List<UIAttributeItem> addtionAttributes = new List<UIAttributeItem>();

	public UIEquipInfoView(GameObject go)
	{
		this.go = go;
		EquipName = go.transform.Find("Namedi/EquipName").GetComponent<UILabel>();
		EquipIcon = go.transform.Find("Equip/EquipIcon").GetComponent<UITexture>();
		var t = go.transform.Find("Equip/EquipStar");
		StarGrid = t.GetComponent<UIGrid>();
		// Stars are found by the names Star0 to StarN-1, one for each child; the attribute rows
		// below follow the same naming pattern.
		for (int i = 0; i < t.childCount; i++)
		{
			EquipStar.Add(t.Find("Star" + i).gameObject);
		}
		ThisLv = go.transform.Find("Equip/UpLV/ThisLv").GetComponent<UILabel>();
		NextLv = go.transform.Find("Equip/UpLV/AddLv/NextLv").GetComponent<UILabel>();
		t = go.transform.Find("AttributePanel/FixedGrid");
		for (int i = 0; i < t.childCount; i++)
		{
			FixedAttributes.Add(new UIAttributeItem(t.Find("PART_EquipAttribute" + i).gameObject));
		}
		t = go.transform.Find("AttributePanel/AdditionalGrid");
		for (int i = 0; i < t.childCount; i++)
		{
			addtionAttributes.Add(new UIAttributeItem(t.Find("PART_EquipAttribute" + i).gameObject));
		}
	}

	public void UpdateData(Equipment equip, bool isUpLv = true)
	{
		EquipName.text = equip.EquipCfg.name;
		EquipIcon.mainTexture = AssetMgr.LoadIcon(equip.EquipCfg.icon);
		for (int i = 0; i < EquipStar.Count; i++)
		{
			// Star i is lit when star exceeds i, so star 3 lights Star0 to Star2.
			EquipStar[i].SetActive(equip.star > i);
		}
		// Asks the UIGrid to reposition its children after their active states change.
		StarGrid.repositionNow = true;
		ThisLv.text = "LV " + equip.lv;
		// Without a level-up preview, the next label repeats the current one, for example LV 7 and
		// LV 7.
		NextLv.text = isUpLv ? "LV " + (equip.lv + 1) : ThisLv.text;
		for (int i = 0; i < equip.FixedAttributeValues.Count; i++)
		{
            // isUpLv is passed to each row as well.
            FixedAttributes[i].UpdateData(equip.FixedAttributeValues[i],isUpLv);
		}
        // Rows past the equipment's attribute count are hidden.
        for (int i = equip.FixedAttributeValues.Count; i < FixedAttributes.Count; i++)
        {
			FixedAttributes[i].go.SetActive(false);
        }
		for (int i = 0; i < equip.AddtionalAttributeValues.Count; i++)
		{
            addtionAttributes[i].UpdateData(equip.AddtionalAttributeValues[i],isUpLv);
		}
        for (int i = equip.AddtionalAttributeValues.Count; i < addtionAttributes.Count; i++)
        {
			addtionAttributes[i].go.SetActive(false);
        }
	}

	public void Dispose()
	{
		if (EquipIcon) EquipIcon.mainTexture = null;
	}
}
