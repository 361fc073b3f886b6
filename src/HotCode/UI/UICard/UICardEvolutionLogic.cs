/*
 * Confirms super evolution by checking the gold cost from panel.cfg before
 * UICardRequest.TransferCard sends EvolutionID. After a successful reply, UICardReception posts
 * Card_SuperEvolution, and this class then hides the card panel and opens the card library. The
 * reply carries no card data, so nothing is refreshed in place.
 */
using UnityEngine;

/// <summary>
/// 超进化界面
/// </summary>
public class UICardEvolutionLogic : UIBaseLogic<UICardEvolutionPanel>
{
	protected override void InitPanel()
	{
		panel.OnConfirm = (go) =>
		{
			if (PlayerData.playerVo.gold < panel.cfg.gold)
			{
				UIDialog.Show(Language.text("ui_card_EvolutionGoldNotEnough", panel.cfg.gold));
				return;
			}

			UICardRequest.TransferCard(panel.EvolutionID);
		};

		panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CardEvolution); };

		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage(EMessage.Card_SuperEvolution, OnCardTransferSuccess);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage(EMessage.Card_SuperEvolution, OnCardTransferSuccess);
		};
	}

	private void OnCardTransferSuccess()
	{
		//隐藏已激活界面，打开图鉴界面
		MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Card);
		MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardLibrary);
	}
}
