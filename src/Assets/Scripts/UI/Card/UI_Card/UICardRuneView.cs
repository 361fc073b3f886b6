/*
 * Rune tab of the card panel. It creates one UICardRuneGroupItem for each child named
 * "CardJingneng" + i, and on update gives each group its crystals.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardRuneView : UICardBaseView
{
	public UICardRuneView(UICardPanel parent, GameObject go)
		: base(parent, go)
	{
	}

	private List<UICardRuneGroupItem> allGroup = new List<UICardRuneGroupItem>();
	protected override void OnBindPanelElements()
	{
		Transform trans = go.FindChildTrans("Scroll View/jingneng");
		for (int i = 0; i < trans.childCount;++i)
			allGroup.Add(new UICardRuneGroupItem(trans.FindChildGO("CardJingneng"+i)));
	}
	protected override void UpdateData(bool wantReset)
	{
		for (int i = 0; i < allGroup.Count;++i)
		{
            // Group i takes the crystals whose area is i + 1, so area is 1-based, and it uses
            // RuneType i. Example: group 0 shows area 1 with RuneType 0. Group order must
            // therefore match the enum order.
            allGroup[i].UpdateGroup(cardVo.crystalVos.FindAll(a => a.area == i + 1), (RuneType)i, cardVo.cardId);
		}
	}
}
