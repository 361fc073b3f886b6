/*
 * Shows one skill row of a card with two controls: level-up for Upgrade skills and evolve for
 * Evolve skills. The level-up button spends a skill point. With none left, it offers to buy one
 * for diamonds. A long press shows a skill tooltip. UpdateItem compares the incoming skill with
 * the one shown before, on the same card, to decide whether to play the upgrade effect.
 */
using UnityEngine;
using battle;

public class UICardSkillItem : IDispose
{
	public GameObject go { get; private set; }
	public HSkillInfo skillVo { get; private set; }
	private CardVo card;
	private UILabel SkillName;
	private UITexture Icon;
	private GameObject FX_JN_shengji;
	private bool WantFX = false;
	private GameObject SkillLevel;
	private GameObject UpLvBtn;
	private UILabel lvLabel;
	private UILabel LvUpGold;
	private GameObject SkillAdvanced;
	private UITexture ItemIcon;
	private UILabel CostNum;
	public UICardSkillItem(GameObject mGo, int index)
	{
		go = mGo;
		SkillName = go.transform.Find("SkillName").GetComponent<UILabel>();
		Icon = go.transform.Find("Bubbleshow/Icon").GetComponent<UITexture>();
		
		SkillLevel = go.transform.Find("SkillLevel").gameObject;
		lvLabel = go.transform.Find("SkillLevel/LV").GetComponent<UILabel>();
		LvUpGold = go.transform.Find("SkillLevel/Cost/CostGold/Label").GetComponent<UILabel>();
		
		SkillAdvanced = go.transform.Find("SkillAdvanced").gameObject;
		ItemIcon = go.transform.Find("SkillAdvanced/Cost/ItemIcon").GetComponent<UITexture>();
		CostNum = go.transform.Find("SkillAdvanced/Cost/CostNum").GetComponent<UILabel>();
		UpLvBtn = GameObjectUtil.FindChild(go, "SkillLevel/BtnAddLv");
		// Adding index makes each row's button name distinct.
		UpLvBtn.name = "Guide_CardInfo_SkillUpLv" + index;
		MyEventListener.Get(UpLvBtn).onClick = g =>
		{
			// With no skill points, a two-button dialog shows the price card_buy_skill_point.
			// Confirming checks that enough diamonds are held before sending the purchase.
			if (PlayerData.playerVo.skillPoint > 0)
				UICardRequest.SkillLevelUp(card.cardId,(int)card.GetSkillType(skillVo));
			else
				UIDialog.ShowTwoBtn(Language.text("ui_card_skillPointNotEnough", WorldRule.card_buy_skill_point), delegate
				{
					if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.card_buy_skill_point))
						UICardRequest.BuySkillPoint();
				}, null);
		};

        GameObject advancedBtn = go.transform.Find("SkillAdvanced/BtnAdvanced").gameObject;
        advancedBtn.name = "Guide_CardInfo_SkillAdvanced" + index;
        MyEventListener.Get(advancedBtn).onClick = g =>
		{
			UICardRequest.SkillAdvanced(card.cardId,(int)card.GetSkillType(skillVo));
		};
		MyEventListener.Get(go).AddDelayPress((g, b) =>
		{
			// The tooltip is placed at the row's UI position, offset by (-150, -50).
			SkillTipsVo data = new SkillTipsVo(skillVo, go.transform.UIPosition(), new Vector2(-150, -50));
			if (b)
				MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SkillTips, new UIFramework.PanelData(data));
			else
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.SkillTips);
		}, 300);
	}

	public void UpdateItem(HSkillInfo mSkillVo, CardVo card)
	{
		WantFX = false;
		// The previous card and skill are read before they are overwritten, and only when the card
		// id is unchanged. Upgrade: the effect plays when the id is the same and the level rose,
		// for example 3 to 4. Evolve: it plays when the new id equals the old skill's evolve
		// target.
		if (this.card != null && this.card.cardId == card.cardId)
		{
			if (skillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade)
				WantFX = skillVo.id == mSkillVo.id && mSkillVo.level > skillVo.level;
			else if (skillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve)
                WantFX = skillVo.cfgSkill.evolve == mSkillVo.id;
		}
		this.card = card;
		skillVo = mSkillVo;
		SkillName.text = skillVo.cfgSkill.name;
		Icon.mainTexture = AssetMgr.LoadIcon(mSkillVo.cfgSkill.icon);
		// Only the panel that matches upgradeType is shown. Any other type hides both panels.
		SkillLevel.SetActive(mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade);
		SkillAdvanced.SetActive(mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve);
		if (mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade)
		{
			lvLabel.text = "LV:" + skillVo.level;
			LvUpGold.text = skillVo.UpSkillNeedMoney().ToString();
		}
		else if (mSkillVo.cfgSkill.upgradeType == ESkillUpgradeType.Evolve)
		{
			ItemIcon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg> .instance.GetTextureName(skillVo.cfgSkill.evolveConsume.item));
			CostNum.text = skillVo.cfgSkill.evolveConsume.num.ToString();
		}
		// The level-up button is greyed once the skill level reaches the card level. Example: card
		// level 20 and skill level 20.
		if (skillVo.level >= card.level)
			ColorUtil.Gray(UpLvBtn, true);
		else
			ColorUtil.Colour(UpLvBtn);
		if (WantFX)
			CreateFX();
	}

	private void CreateFX()
	{
		// The effect prefab is loaded once and cached. Every time the effect is triggered it is
		// added again under the icon.
		if (FX_JN_shengji == null)
			FX_JN_shengji = AssetMgr.LoadFx("FX_JN_shengji");
		GameObjectUtil.AddChild(Icon.gameObject, FX_JN_shengji);
	}

	/// <summary>
	/// Clears the texture and effect references held by this row.
	/// </summary>
	public void Dispose()
	{
		if (Icon)
			Icon.mainTexture = null;
		if (FX_JN_shengji)
			FX_JN_shengji = null;
		if (ItemIcon)
			ItemIcon.mainTexture = null;
	}
}
