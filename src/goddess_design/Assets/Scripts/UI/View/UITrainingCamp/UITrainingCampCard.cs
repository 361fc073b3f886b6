/*
 * Shows one training camp card with its remaining HP and MP, and lets the player apply the item
 * selected on the parent panel to it. The selection effect doubles as the usable flag: CanUse
 * reads and sets whether FX_xuanzhong is active. UpdateData fills the bars and numbers from the
 * card's trainHp and trainMp fractions and grays cards marked dead.
 */
using UnityEngine;
using UIFramework;

public class UITrainingCampCard : UITrainingCampCardBase
{
	internal CardVo CurCard;

	UISprite HP;
	UILabel HPLabel;

	UISprite MP;
	UILabel MPLabel;

	GameObject FX_xuanzhong;

	internal bool CanUse { get { return FX_xuanzhong.activeSelf;} set{FX_xuanzhong.SetActive(value);}}

	public UITrainingCampCard(GameObject go,UITrainingCampPanel parent):base(go)
	{
		HP = GameObjectUtil.FindChildComponent<UISprite>(go, "HP/HP");
		HPLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "HP/Label");

		MP = GameObjectUtil.FindChildComponent<UISprite>(go, "MP/MP");
		MPLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "MP/Label");
		FX_xuanzhong = GameObjectUtil.FindChild(go, "FX_xuanzhong");

		MyEventListener.Get(go).onClick = (g) =>
		{
			// OnSelect is sent as the item id, and 0 means no selection; clicks with no selection,
			// or on a card not marked usable, do nothing.
			if (parent.OnSelect == 0 || !CanUse) { return; }

			UITrainingCampRequest.UseGoods(CurCard.cardId, parent.OnSelect);
		};
	}

	public override void UpdateData(CardVo card)
	{
		base.UpdateData(card);
		CurCard = card;

		HP.fillAmount = (float)card.trainHp;
		// Example: hp 1000 and trainHp 0.2555 give 255.5, rounded up to 256.
		HPLabel.text = Mathf.CeilToInt((float)(card.hp * card.trainHp)).ToString();

		MP.fillAmount = (float)card.trainMp;
		MPLabel.text = Mathf.CeilToInt((float)(card.mp * card.trainMp)).ToString();

		if (CurCard.isTrainDead)
		{
			ColorUtil.Gray(go);
		}
		else
		{
			ColorUtil.Colour(go);
		}
	}

}
