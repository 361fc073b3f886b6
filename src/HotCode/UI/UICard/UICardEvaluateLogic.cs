/*
 * Wires the card review panel: sending posts the input text through UIEvaluateRequest for the
 * card's baseId, and two messages refresh the review list and load a new page.
 */
using UnityEngine;

public class UICardEvaluateLogic : UIBaseLogic<UICardEvaluatePanel>
{
	protected override void InitPanel()
	{
		panel.OnClose = (go) => { 
			Hide(); 
		};
		panel.OnSend = (go) => { 
			// A card already marked isEvaluate sends nothing; otherwise the text must first pass
			// the WorldRule length bounds.
			if (panel.cardData.isEvaluate)
			{
				return;
			}
			if (VerifyInputUtil.VerifyInputLength(panel.input.value,
				WorldRule.card_evaluate_min_length,
				WorldRule.card_evaluate_max_length,
					true))
				{
				UIEvaluateRequest.EvaluateCard(panel.cardData.baseId, panel.input.value);
			}
		};
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage(EMessage.Card_Evaluate_Refresh, panel.RefreshEvluate);
			MessageCenter.AddMessage(EMessage.Card_Add_Page, panel.RefreshNewPage);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage(EMessage.Card_Evaluate_Refresh, panel.RefreshEvluate);
			MessageCenter.RemoveMessage(EMessage.Card_Add_Page, panel.RefreshNewPage);
		};
	}
	
}
