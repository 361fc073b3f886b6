/*
 * Drives the fragment exchange panel, whose buttons ask UIBagRequest to synthesize this item
 * singly or in a batch, and a Bag_OnCompound message refreshes the count shown.
 */
using UnityEngine;

/// <summary>
/// 碎片兑换界面逻辑
/// </summary>
public class UICardChangePieceLogic : UIBaseLogic<UICardChangePiecePanel>
{
	protected override void InitPanel()
	{
		panel.OnChangeOne = (go) =>
		{
			UIBagRequest.SynthesisItem(panel.data.item.id, 1);
		};
		panel.OnChangeMany = (go) =>
		{
			int num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(panel.data.item.needItem[0].item);
			// The batch is capped at 10: holding 25 of the first needed item sends 10, holding 4
			// sends 4, and holding 0 sends a request for 0.
			if (num >= 10)
			{
				UIBagRequest.SynthesisItem(panel.data.item.id, 10);
			}
			else //若碎片不足时
			{
				UIBagRequest.SynthesisItem(panel.data.item.id, num);
			}
		};

		panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CardChangePiece); };
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage(EMessage.Bag_OnCompound, OnChangeSuccess);
		};
		panel.RemoveObserver = () =>
		{

			MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, OnChangeSuccess);
		};
	}


	private void OnChangeSuccess()
	{
		panel.RefreshNum();
	}
}
