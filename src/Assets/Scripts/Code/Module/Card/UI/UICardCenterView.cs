/*
 * Fills the central card view from cardVo: a rendered model texture, name, element and career
 * icons, level, fighting value, experience bar and star row. OnBindPanelElements looks each widget
 * up once by its child path, and UpdateData writes the current card's values into them. The
 * UIModel is created on the first update and afterwards rebuilt only while OnEnter is set. Dispose
 * clears the texture and destroys the model.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardCenterView : UICardBaseView
{
	/// <summary>
	/// While this is false, later updates keep the existing model even if the card changed.
	/// </summary>
	internal bool OnEnter;
	internal UIModel model;
	internal UIGrid starGrid;

	private List<GameObject> Stars = new List<GameObject>();
	private UITexture modelTexture;
	private UILabel NameLabel;
	private UILabel LevelLabel;
	private UILabel FightLabel;
	private UISprite ExpBar;
	private UILabel ExpLabel;
	private UISprite elementSprite;
	private UISprite careerSprite;

	public UICardCenterView(UICardPanel mCardPanel, GameObject mGo)
		: base(mCardPanel, mGo)
	{
	}

	protected override void OnBindPanelElements()
	{
		modelTexture = go.FindChildComponent<UITexture>("model");
		NameLabel = go.FindChildComponent<UILabel>("StarsAndName/NameLabel");
		elementSprite = go.FindChildComponent<UISprite>("StarsAndName/Attribute");
		careerSprite = go.FindChildComponent<UISprite>("StarsAndName/Attribute/Class");
		LevelLabel = go.FindChildComponent<UILabel>("Level/Label");
		FightLabel = go.FindChildComponent<UILabel>("Fighting/Label");
		ExpBar = go.FindChildComponent<UISprite>("Exp/tiao");
		ExpLabel = go.FindChildComponent<UILabel>("Exp/Label");
		Transform stars = go.FindChildTrans("StarsAndName/Stars");
		starGrid = stars.GetComponent<UIGrid>();
		for (int i = 0; i < stars.childCount; i++)
			Stars.Add(stars.FindChildGO("Star" + i));
	}

	protected override void UpdateData(bool wantReset)
	{
		if (model == null)
			model = new UIModel(cardVo.cfg);
		else if (OnEnter)
			model.UpdateModel(cardVo.cfg);
		modelTexture.mainTexture = model.modelTexture;

		NameLabel.text = cardVo.cfg.name;
		elementSprite.spriteName = CardUtil.GetElementIcon(cardVo.element);
		careerSprite.spriteName = CardUtil.GetCareerIcon(cardVo.career);
		LevelLabel.text = "LV " + cardVo.level;
		FightLabel.text = cardVo.fighting.ToString();
		// For example, exp 30 against an expCfg.exp of 120 fills the bar to 0.25. The float cast
		// avoids integer division, which would give 0.
		ExpBar.fillAmount = (float)cardVo.exp / cardVo.expCfg.exp;
		// Passing false turns off the red colouring, so the text stays plain even when exp is
		// below the target.
		ExpLabel.text = TextUtil.GetProgressText(cardVo.exp, cardVo.expCfg.exp, false);
		for (int i = 0; i < Stars.Count; i++)
			Stars[i].SetActive(i < cardVo.star);
		// Asks the grid to reposition its children after their visibility has changed.
		starGrid.repositionNow = true;
	}

	public override void Dispose()
	{
		if (model != null)
		{
			// The texture reference is cleared before the model is destroyed. Setting model to
			// null makes the next UpdateData build a new one.
			modelTexture.mainTexture = null;
			model.Destroy();
			model = null;
		}
	}
}
