/*
 * Wires the buttons of the main card panel to local checks and UICardRequest calls, and subscribes
 * the panel to card messages. Button handlers read the shown card from panel.cardVo, take item
 * counts from UIBagDataMgr and gold from PlayerData, and check them before sending anything. A
 * failed check only shows a dialog. Server replies come back through UICardReception as
 * MessageCenter posts such as Card_Change, Card_Evolution and Card_UpStar. This class routes those
 * posts to the panel and to its evolve and skill subviews.
 */
using UnityEngine;

/// <summary>
/// 卡牌界面逻辑
/// </summary>
public class UICardLogic : UIBaseLogic<UICardPanel>
{
	protected override void InitPanel()
	{
		panel.OnLeftSwitchCard = (go) =>
		{
			// The neighbouring card comes from UICardDataMgr, relative to the card shown, and
			// false is passed to UpdateData when switching.
			panel.UpdateData(PureSingleton<UICardDataMgr>.instance.GetCardLibliryLastIndex(panel.cardVo), false);
		};
		panel.OnRightSwitchCard = (go) =>
		{
			panel.UpdateData(PureSingleton<UICardDataMgr>.instance.GetCardLibliryNextIndex(panel.cardVo), false);
		};

		panel.OnNormalEvolve = (go) =>
		{
			CardAdvanceCfg cfg = panel.cardVo.AdvanceCfg;
			// Every required item must be held in full before the level is checked; for example,
			// needing 3 of an item while holding 2 stops here with a dialog.
			for (int i = 0; i < cfg.needItem.Count; i++)
			{
				int itemNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.needItem[i].item);
				if (itemNum < cfg.needItem[i].num)
				{
					UIDialog.Show("ui_card_EvolutionItemNotEnough");
					return;
				}
			}
			if (panel.cardVo.level < cfg.level)
			{
				UIDialog.Show(Language.text("ui_card_EvolutionLvNotEnough", cfg.level));
				return;
			}

			UICardRequest.AdvanceCard(panel.cardVo.cardId);
		};

		panel.OnSuperEvolve = (go) =>
		{
			CardEvolutionCfg cfg = panel.cardVo.EvolutionCfg;
			// Opens the evolution panel with the evolution config id as its panel data; the gold
			// check and request happen there.
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardEvolution, new UIFramework.PanelData(cfg.id));
		};

		panel.OnAddStar = (go) =>
		{
			CardUpstarCfg upCfg = panel.cardVo.UpstarCfg;
			// Fragments in cfg.pcs pair with upCfg.num by index, so num needs an entry for each
			// pcs entry; for example, pcs [A] with num [5] and 4 of A held shows the dialog.
			for (int i = 0; i < panel.cardVo.cfg.pcs.Count; i++)
			{
				int itemNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(panel.cardVo.cfg.pcs[i]);
				if (itemNum < upCfg.num[i])
				{
					UIDialog.Show("ui_card_UpStarItemNotEnough");
					return;
				}
			}
			if (PlayerData.playerVo.gold < upCfg.coin)
			{
				UIDialog.Show(Language.text("ui_card_UpStarGoldNotEnough", upCfg.coin));
				return;
			}

			UICardRequest.AddStarCard(panel.cardVo.cardId);
		};
		panel.skillView.OnBuySkillPoint = (go) =>
		{
			// The confirm dialog appears only when CheckMoneyEnough passes; confirming calls
			// UICardRequest.BuySkillPoint, and the other button has no callback.
			if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.card_buy_skill_point))
			{
				UIDialog.ShowTwoBtn(Language.text("ui_card_SkillPointBuyTips", WorldRule.card_buy_skill_point), UICardRequest.BuySkillPoint, null);
			}
		};
		panel.OnDetails = (go) =>
		{
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_Introduce, new UIFramework.PanelData(panel.cardVo));
		};
		panel.OnEnterEat = (go) =>
		{
			if (panel.cardVo.cfg.career == ECareerType.Pet)
			{
				return;
			}
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_EatFood, new UIFramework.PanelData(panel.cardVo));
		};
		panel.OnEvaluate = (go) =>
		{
			// basrId is set on the shared evaluate manager before the panel is queued and before
			// the current page is requested for the same card.
			PureSingleton<UIEvaluateDataMgr>.instance.basrId = panel.cardVo.baseId;

			PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.Card_Evaluatr, new UIFramework.PanelData(panel.cardVo));
			UIEvaluateRequest.GetEvaluateInfo(panel.cardVo.baseId, PureSingleton<UIEvaluateDataMgr>.instance.page);
		};
		
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage(EMessage.Card_Change, panel.RefreshData);
			MessageCenter.AddMessage(EMessage.Card_Evolution, panel.evolveView.OnEvolve);
			MessageCenter.AddMessage(EMessage.Card_UpStar, panel.evolveView.OnUpStart);
			MessageCenter.AddMessage(EMessage.SkillPoint_Refresh, panel.skillView.UpdateSkillPoint);
			MessageCenter.AddMessage(EMessage.RedPoint_CardSkill, panel.SetSkillMark);
			MessageCenter.AddMessage(EMessage.RedPoint_CardEvolution, panel.SetEvolutionMark);
			MessageCenter.AddMessage(EMessage.RedPoint_CardEquip, panel.SetEquipMark);
			MessageCenter.AddMessage(EMessage.Bag_OnCompound, RefreshEvolutionView);
			MessageCenter.AddMessage(EMessage.Card_SuperEvolution, OnCardTransferSuccess);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage(EMessage.Card_Change, panel.RefreshData);
			MessageCenter.RemoveMessage(EMessage.Card_Evolution, panel.evolveView.OnEvolve);
			MessageCenter.RemoveMessage(EMessage.Card_UpStar, panel.evolveView.OnUpStart);
			MessageCenter.RemoveMessage(EMessage.SkillPoint_Refresh, panel.skillView.UpdateSkillPoint);
			MessageCenter.RemoveMessage(EMessage.RedPoint_CardSkill, panel.SetSkillMark);
			MessageCenter.RemoveMessage(EMessage.RedPoint_CardEvolution, panel.SetEvolutionMark);
			MessageCenter.RemoveMessage(EMessage.RedPoint_CardEquip, panel.SetEquipMark);
			MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, RefreshEvolutionView);
			MessageCenter.RemoveMessage(EMessage.Card_SuperEvolution, OnCardTransferSuccess);
		};
	}

	private void OnCardTransferSuccess()
	{
		//隐藏已激活界面，打开图鉴界面
		MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Card);
		MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardLibrary);
	}

	/// <summary>
	/// Runs on Bag_OnCompound and rebuilds the evolve subview for the card still shown.
	/// </summary>
	private void RefreshEvolutionView()
	{
		panel.evolveView.UpdateData(panel.cardVo, true);
	}
}
