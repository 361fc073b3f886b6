/*
 * Keeps the card library panel current: card changes, list refreshes and fragment compounding all
 * rerun panel.RefreshData, and a bool red-point message toggles the fragment mark. Each AddMessage
 * has a matching RemoveMessage with the same handler and type arguments.
 */
using UnityEngine;

public class UICardLibraryLogic : UIBaseLogic<UICardLibraryPanel>
{
	protected override void InitPanel()
	{
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage(EMessage.Card_Change, panel.RefreshData);
			MessageCenter.AddMessage(EMessage.Card_List_Refresh, panel.RefreshData);
			MessageCenter.AddMessage<bool>(EMessage.RedPoint_CardPiece, panel.SetPieceMark);
			MessageCenter.AddMessage(EMessage.Bag_OnCompound, panel.RefreshData);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage(EMessage.Card_Change, panel.RefreshData);
			MessageCenter.RemoveMessage(EMessage.Card_List_Refresh, panel.RefreshData);
			MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_CardPiece, panel.SetPieceMark);
			MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, panel.RefreshData);
		};
	}
}
