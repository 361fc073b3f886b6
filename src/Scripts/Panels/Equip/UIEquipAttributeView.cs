/*
 * Fills the selected-equipment summary: the name label, two fixed attribute rows and five
 * additional attribute rows. Rows beyond the equipment's own attribute counts are hidden.
 * UpdateData accepts null, which shows the not-selected text instead of an equipment piece.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备属性界面
/// </summary>
public class UIEquipAttributeView
{
	UILabel EquipName;
	List<UIAttributeItem> FixedItems;
	List<UIAttributeItem> AdditionalItems;

	public UIEquipAttributeView(GameObject go)
	{
		EquipName = go.transform.Find("EquipName").GetComponent<UILabel>();
		FixedItems = new List<UIAttributeItem>();
		// Exactly two fixed rows and five additional rows are looked up by name, so the prefab
		// must contain all of them.
		for (int i = 0; i < 2; i++)
		{
			FixedItems.Add(new UIAttributeItem(go.transform.Find("AttributePanel/FixedGrid/PART_EquipAttribute" + i).gameObject));
		}
		AdditionalItems = new List<UIAttributeItem>();
		for (int i = 0; i < 5; i++)
		{
			AdditionalItems.Add(new UIAttributeItem(go.transform.Find("AttributePanel/AdditionalGrid/PART_EquipAttribute" + i).gameObject));
		}
	}

	public void UpdateData(Equipment equip)
	{
		// With no equipment, the fixed rows are passed null while the additional rows are hidden.
		if (equip == null)
		{
			EquipName.text = Language.text("ui_card_ChangeEquip_NotSelect");
            for (int i = 0; i < FixedItems.Count; i++)
            {
                FixedItems[i].UpdateData(null);
            }
            for (int i = 0; i < AdditionalItems.Count; i++)
            {
                AdditionalItems[i].Hide();
            }
		}
		else
		{
			EquipName.text = equip.EquipCfg.name;
			// The equipment must carry at most two fixed and five additional values, which is the
			// number of rows built.
			for (int i = 0; i < equip.FixedAttributeValues.Count; i++)
			{
				FixedItems[i].UpdateData(equip.FixedAttributeValues[i]);            
			}
            for (int i = equip.FixedAttributeValues.Count; i < FixedItems.Count; i++)
            {
                FixedItems[i].Hide();
            }
            for (int i = 0; i < equip.AddtionalAttributeValues.Count; i++)
            {
                AdditionalItems[i].UpdateData(equip.AddtionalAttributeValues[i]);
            }
            for (int i = equip.AddtionalAttributeValues.Count; i < AdditionalItems.Count; i++)
            {
                AdditionalItems[i].Hide();
            }
		}
	}
}
