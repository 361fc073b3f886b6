/*
 * Shows a card's four equipment slots and opens the change-equipment panel when one is clicked.
 * OnBindPanelElements builds three parallel lists (icon, level label and mark), indexed by slot
 * number 0 to 3, and wires each slot's click. UpdateData matches the card's equipment to slots by
 * their slot value and shows each item's icon and level, or blanks for an empty slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UICardEquipView : UICardBaseView
{
	private List<UITexture> EquipIcons = new List<UITexture>();
	private List<UILabel> EquipLvs = new List<UILabel>();
	private List<GameObject> Marks = new List<GameObject>();

	public UICardEquipView(UICardPanel mCardPanel, GameObject mGo)
		: base(mCardPanel, mGo)
	{
	}

	protected override void OnBindPanelElements()
	{
		for (int i = 0; i < 4; i++)
		{
			GameObject slotGo = GameObjectUtil.FindChild(go, "Equip" + i);
			EquipIcons.Add(slotGo.FindChildComponent<UITexture>("EquipIcon"));
			EquipLvs.Add(slotGo.FindChildComponent<UILabel>("EquipLv"));
			Marks.Add(GameObjectUtil.FindChild(slotGo, "SpriteMark"));
			// Copied into a local on each pass, so each click lambda captures its own slot rather
			// than the shared loop variable.
			EEquipSlot slot = (EEquipSlot)i;
			MyEventListener.Get(slotGo).onClick = g =>
			{
				// The message carries the current cardVo at click time, together with the slot
				// captured when binding.
				MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardChangeEquip, new PanelData(new ChangeEquipMessage { Card = cardVo, equipSlot = slot }));
			};
		}
	}

	protected override void UpdateData(bool wantReset)
	{
		List<EquipVo> equips = cardVo.TheEquipList;
		for (int i = 0; i < EquipIcons.Count; i++)
		{
			// Slot i corresponds to EEquipSlot value i. An empty slot gives null, which blanks
			// both the icon and the level text.
			EquipVo vo = equips.Find(a => a.equip.slot == (EEquipSlot)i);
			EquipIcons[i].mainTexture = vo == null ? null : AssetMgr.LoadIcon(vo.equip.EquipCfg.icon);
			EquipLvs[i].text = vo == null ? string.Empty : "Lv" + vo.equip.lv;
			// The mark follows whatever GetCardIsCanEquip reports for this slot, whether or not
			// the slot is filled.
			Marks[i].SetActive(PureSingleton<UICardDataMgr>.instance.GetCardIsCanEquip(cardVo, (EEquipSlot)i));
		}
	}

	public override void Dispose()
	{
		EquipIcons.ForEach(a => a.mainTexture = null);
	}
}
