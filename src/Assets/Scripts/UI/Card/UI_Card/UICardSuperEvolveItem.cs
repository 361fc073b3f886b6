/*
 * Shows one of the two cards a super evolution needs, with the player's level, star and quality
 * against the targets. The role side reads card and star from CardEvolutionCfg; the other side
 * reads copyCard and copyCardStar.
 */
using UnityEngine;

public class UICardSuperEvolveItem
{
	private UIBagItem item;
	private UILabel Level;
	private UILabel Start;
	private UILabel Rank;
	private GameObject Unget;
	private CardEvolutionCfg evolution;
	private bool isRole;
	public UICardSuperEvolveItem(GameObject go)
	{
		item = new UIBagItem(go.FindChild("PART_Item"));
		Level = go.FindChildComponent<UILabel>("LVLabel");
		Start = go.FindChildComponent<UILabel>("StarLabel");
		Rank = go.FindChildComponent<UILabel>("RankLabel");
		Unget = go.FindChild("Unget");
	}

	public void UpdateItem(CardEvolutionCfg evolution, bool isRole)
	{
		this.evolution = evolution;
		this.isRole = isRole;
		CardCfg cfg;
		int star;
		if (isRole)
		{
			cfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(evolution.card);
			star = evolution.star;
		}
		else
		{
			cfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(evolution.copyCard);
			star = evolution.copyCardStar;
		}
		// The bag item shows the required card at the required star.
		item.UpdateCard(cfg.id, star);
		// Ownership is looked up by the config's baseId. An unowned card shows 0 for every
		// progress value and turns on the Unget marker.
		var card = PureSingleton<UICardDataMgr>.instance.GetCard(cfg.baseId);
		if (card == null)
		{
			Level.text = TextUtil.GetProgressText(0, WorldRule.card_evolution_level, false);
			Start.text = TextUtil.GetProgressText(0, star, false);
            Rank.text = TextUtil.GetProgressText(0, cfg.quality, false);
			Unget.SetActive(true);
		}
		else
		{
			// Level is compared with card_evolution_level, star with the required star, and
			// quality with the required card's quality.
			Level.text = TextUtil.GetProgressText(card.level, WorldRule.card_evolution_level, false);
			Start.text = TextUtil.GetProgressText(card.star, star, false);
            Rank.text = TextUtil.GetProgressText(card.cfg.quality, cfg.quality, false);
			Unget.SetActive(false);
		}
	}
}
