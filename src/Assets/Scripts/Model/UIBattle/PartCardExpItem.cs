/*
 * Fills one card entry of the battle-result experience list from an AddCardExpVo. The constructor
 * looks up the child widgets once under the given GameObject, and UpdateItem then writes the
 * card's icon, frame, element, career, level, gained experience, progress bar and level-up marker.
 */
using UnityEngine;
using battle;

public class PartCardExpItem
{
	private UISprite iconBgSprite;
	private UITexture iconTexture;
	private UISprite elementSprite;
	private UISprite careerSprite;

	private UIEffectLabel expLabel;
	private UISprite expBar;
	private UILabel lvLabel;
	private UISprite upgradeSprite;

	public PartCardExpItem (GameObject mGo)
	{
		OnBindItemElements (mGo);
	}

	/// <summary>
	/// Child paths are fixed. If a child is missing, Find returns null and the chained GetComponent
	/// call throws.
	/// </summary>
	public void OnBindItemElements(GameObject go)
	{
		iconBgSprite = go.transform.Find ("Kuang").GetComponent<UISprite>();
		iconTexture = go.transform.Find ("Kuang/Image").GetComponent<UITexture>();
		elementSprite = go.transform.Find ("Attribute").GetComponent<UISprite>();
		careerSprite = go.transform.Find ("Attribute/Class").GetComponent<UISprite>();

		expLabel = go.transform.Find ("AddExp/Exp").GetComponent<UIEffectLabel>();
		expBar = go.transform.Find ("AddExp/tiao").GetComponent<UISprite>();
		lvLabel = go.transform.Find ("LvLabel").GetComponent<UILabel>();
		upgradeSprite = go.transform.Find ("LvLabel/Sprite").GetComponent<UISprite>();
	}

	public void UpdateItem(AddCardExpVo expVo)
	{
		CardVo cardVo = expVo.cardVo;
		iconBgSprite.spriteName = cardVo.stageIconBg;
		iconTexture.mainTexture = AssetMgr.LoadIcon (cardVo.cfg.icon);
		lvLabel.text = "LV " + cardVo.level;
		expLabel.value = expVo.exp;
		elementSprite.spriteName = CardUtil.GetElementIcon (cardVo.element);
		careerSprite.spriteName = CardUtil.GetCareerIcon (cardVo.career);

		// Fill is the card's current exp over the exp configured in expCfg. For example, 30 of 120
		// gives 0.25. Casting both values to float makes this a fractional division.
		expBar.fillAmount = (float)(cardVo.exp) / (float)(cardVo.expCfg.exp);
		// The upgrade marker is visible only when expVo.isAddLevel is true.
		upgradeSprite.gameObject.SetActive (expVo.isAddLevel);
	}
}
