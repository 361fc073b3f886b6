/*
 * Drives the talent panel, where a selected bag item is fed to the shown card with
 * UICardRequest.EatFood. The reply comes back as Card_EatFood_Finished, carrying the effect and
 * item id for panel.EatFeel, and Card_Change refreshes the card data.
 */
using UnityEngine;

/// <summary>
/// 升级天赋界面
/// </summary>
public class UICardTalentLogic : UIBaseLogic<UICardTalentPanel>
{
	protected override void InitPanel()
	{
		panel.OnClose = (go) => { Hide(); };
		panel.OnUse = (go) =>
		{
			//发送请求
			if(panel.Onselect != null)
			UICardRequest.EatFood(panel.Onselect.baseId, panel.card.cardId);
		};
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage<UIBagItem, bool>(EMessage.Bag_Item_OnSelect, OnItemSelect);
			MessageCenter.AddMessage(EMessage.Card_Change, OnCardChange);
			MessageCenter.AddMessage<int, int>(EMessage.Card_EatFood_Finished, panel.EatFeel);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage<UIBagItem, bool>(EMessage.Bag_Item_OnSelect, OnItemSelect);
			MessageCenter.RemoveMessage(EMessage.Card_Change, OnCardChange);
			MessageCenter.RemoveMessage<int, int>(EMessage.Card_EatFood_Finished, panel.EatFeel);
		};
	}
	private void OnItemSelect(UIBagItem item, bool value)
	{
		// Deselection events are ignored.
		if (value)
		{
			//选中了有变化
			panel.OnItemSelect();
		}
	}

	private void OnCardChange()
	{
		panel.RefreshCardData(true);
	}
}
