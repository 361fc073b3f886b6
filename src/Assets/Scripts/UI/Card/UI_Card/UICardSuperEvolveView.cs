/*
 * Super evolution tab. It shows a model preview of the target card, a progress bar built from both
 * required cards, and the evolve button once progress reaches 100%. It also fills the two
 * UICardSuperEvolveItem entries. Progress comes from the current card plus the owned copy card,
 * whose values count as 0 when it is not owned.
 */
using UnityEngine;

public class UICardSuperEvolveView : UICardBaseView
{
	public UICardSuperEvolveView(UICardPanel card, GameObject go)
		: base(card, go)
	{
	}

	private UITexture modelTexture;
	private UISuperEvolveModel model;
	private UILabel Progress;
	private UISprite ProgressBar;
	private GameObject BtnEvolve;
	private GameObject jindutiao;
	private UICardSuperEvolveItem RoleCard;
	private UICardSuperEvolveItem MonsterCard;

	protected override void OnBindPanelElements()
    {
        modelTexture = go.FindChildComponent<UITexture>("model");
		Progress = go.FindChildComponent<UILabel>("jindu/jindutiao/baifenbi/Label");
		ProgressBar = go.FindChildComponent<UISprite>("jindu/jindutiao/tiao");
		BtnEvolve = GameObjectUtil.FindChild(go, "jindu/BtnEvolve");
		jindutiao = GameObjectUtil.FindChild(go, "jindu/jindutiao");

		RoleCard = new UICardSuperEvolveItem(GameObjectUtil.FindChild(go, "Card1"));
		MonsterCard = new UICardSuperEvolveItem(GameObjectUtil.FindChild(go, "Card2"));

        MyEventListener.Get(BtnEvolve).onClick = g =>
        {
            // Gold is checked against the evolution cost before the transfer request is sent.
            if(PlayerData.playerVo.gold < cardVo.EvolutionCfg.gold)
            {
                UIDialog.Show(Language.text("ui_card_EvolutionGoldNotEnough", cardVo.EvolutionCfg.gold));
                return;
            }
            UICardRequest.TransferCard(cardVo.EvolutionCfg.id);
        };
    }

	protected override void UpdateData(bool wantReset)
	{
		SetModel();
		modelTexture.mainTexture = model.modelTexture;
		float percent = GetPercent();
		Progress.text = TextUtil.GetPercent(percent);
		ProgressBar.fillAmount = percent;
		// At 1 or more, the bar is hidden and the evolve button is shown.
		jindutiao.SetActive(percent < 1);
		BtnEvolve.SetActive(percent >= 1);
		RoleCard.UpdateItem(cardVo.EvolutionCfg, true);
		MonsterCard.UpdateItem(cardVo.EvolutionCfg, false);
    }

	private float GetPercent()
	{
		CardCfg role = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardVo.EvolutionCfg.card);
		CardCfg monster = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardVo.EvolutionCfg.copyCard);
		var exit = PureSingleton<UICardDataMgr>.instance.GetCard(monster.baseId);
		int level = exit == null ? 0 : exit.level;
		int star = exit == null ? 0 : exit.star;
        int quality = exit == null ? 0 : exit.cfg.quality;
		// Weights are 20% level, 50% star and 30% quality, each capped at its weight. Example:
		// levels 30 + 30 over 60 + 60 gives 0.1; stars 5 + 5 over 5 + 5 gives 0.5; quality 3 + 3
		// over 4 + 4 gives 0.225; total 0.825.
		float percent = Mathf.Min((float)(cardVo.level + level)
            / (WorldRule.card_evolution_level + WorldRule.card_evolution_level) * 0.2f, 0.2f)

			+ Mathf.Min((float)(cardVo.star + star) / (float)(cardVo.EvolutionCfg.star + cardVo.EvolutionCfg.copyCardStar) * 0.5f, 0.5f)

			+ Mathf.Min((float)(cardVo.cfg.quality + quality) / (float)(role.quality + monster.quality) * 0.3f, 0.3f);
		return percent;
	}

	private void SetModel()
	{
		// The model is created on the first update and reused afterwards with the target card's
		// config.
		if (model == null)
			model = new UISuperEvolveModel(BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardVo.EvolutionCfg.cardTarget), false);
		else
			model.UpdateModel(BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardVo.EvolutionCfg.cardTarget));
	}
}
