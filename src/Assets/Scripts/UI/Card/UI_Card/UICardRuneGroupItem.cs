/*
 * Shows one rune group: one slot item per child of "3Grid" and two labels holding the summed
 * attribute bonuses of the crystals in the group. UpdateGroup fills each slot, then sums the stat
 * pair that belongs to the group's RuneType.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UICardRuneGroupItem
{
	private List<UICardRuneItem> RuneItems = new List<UICardRuneItem>();

	private UILabel Attribute1Value;
	private UILabel Attribute2Value;

	public UICardRuneGroupItem(GameObject go)
	{
		Transform tran = go.FindChildTrans("3Grid");
		// Slots are looked up as Item0, Item1 and so on. Slot i later matches the crystal whose
		// grid equals i.
		for (int i = 0; i < tran.childCount; ++i)
			RuneItems.Add(new UICardRuneItem(tran.FindChildGO("Item" + i)));

		Attribute1Value = go.FindChildComponent<UILabel>("Promotion/Attribute0/Value");
		Attribute2Value = go.FindChildComponent<UILabel>("Promotion/Attribute1/Value");
	}

	public void UpdateGroup(List<CrystalData> groupData, RuneType type,long cardId)
	{
		for(int i =0;i<RuneItems.Count;++i)
		{
			// A slot with no matching crystal gets null, which UICardRuneItem shows as empty.
			RuneItems[i].UpdateItem(groupData.Find(a => a.grid == i), type, i,cardId);
		}
        // Each crystal's baseItemId is mapped to its AttrPlusCfg. Crystals with no config are
        // dropped, so if every lookup fails both labels read "0".
        List<AttrPlusCfg> attr = groupData.Select(a => BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>.instance.GetCfg(a.baseItemId)).ToList();
        attr.RemoveAll(a => a == null);
		if(attr.Count == 0)
		{
			Attribute1Value.text = "0";
			Attribute2Value.text = "0";
		}
		else
		{
			// The type selects which two stats are summed. A type not listed leaves the labels as
			// they were.
			switch (type)
			{
				case RuneType.Atk:
					Attribute1Value.text = attr.Sum(a => a.patk).ToString();
					Attribute2Value.text = attr.Sum(a => a.matk).ToString();
					break;
				case RuneType.Def:
					Attribute1Value.text = attr.Sum(a => a.pdef).ToString();
					Attribute2Value.text = attr.Sum(a => a.mdef).ToString();
					break;
				case RuneType.HPMP:
					Attribute1Value.text = attr.Sum(a => a.hp).ToString();
					Attribute2Value.text = attr.Sum(a => a.mp).ToString();
					break;
				case RuneType.DEXEVA:
					Attribute1Value.text = attr.Sum(a => a.hit).ToString();
					Attribute2Value.text = attr.Sum(a => a.eva).ToString();
					break;
				case RuneType.CRI:
					Attribute1Value.text = attr.Sum(a => a.critical).ToString();
					Attribute2Value.text = attr.Sum(a => a.resistCritical).ToString();
					break;
			}
		}
	}
}
