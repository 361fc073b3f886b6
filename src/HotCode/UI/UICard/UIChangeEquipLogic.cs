/*
 * Drives the equipment swap panel for one card slot. Mount sends the selected equipment uid, and
 * unload sends an empty uid through the same MountEquip call. Card_Equip_Change updates the local
 * equipment objects before the panel closes.
 */
using UnityEngine;

/// <summary>
/// 装备界面逻辑
/// </summary>
public class UIChangeEquipLogic : UIBaseLogic<UIChangeEquipPanel>
{
	protected override void InitPanel()
	{
		panel.OnClose = (go) =>
		{
			MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CardChangeEquip);
		};

		panel.OnMount = (go) =>
		{
			// Mounting with nothing selected only shows a dialog.
			if (panel.OnSelect == null)
			{
				UIDialog.Show("ui_card_ChangeEquip_NotSelect");
				return;
			}
			UIEquipRequest.MountEquip(panel.card.cardId, panel.Slot, panel.OnSelect.uid);
		};

		panel.OnUnload = (go) =>
		{
			UIEquipRequest.MountEquip(panel.card.cardId, panel.Slot, string.Empty);
		};

		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage<bool, CardVo>(EMessage.Card_Equip_Change, OnCardEquip);
			MessageCenter.AddMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
		};

		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage<bool, CardVo>(EMessage.Card_Equip_Change, OnCardEquip);
			MessageCenter.RemoveMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
		};
	}

	/// <summary>
	/// 穿戴返回更改
	/// </summary>
	/// <param name="isEquip">装备状况：true 已被装备 false 并未被装备</param>
	/// <param name="cardVo">将要穿戴的卡牌数据</param>
	private void OnCardEquip(bool isEquip,CardVo cardVo)
	{
		//当前选中的装备已被装备
		if (panel.OnSelect != null)
			panel.OnSelect.isEquip = isEquip;

		//若装备显示界面的装备 此时存有卡牌id 则能知道当前要将装备换装给另一张卡牌
		if (panel.NowEquipment != null)
		{
			panel.NowEquipment.isEquip = false; //将要被换下的装备属性更改为 未装备
			panel.NowEquipment.cardId = 0;
			panel.NowEquipment = null;
		}
		

		// cardId is set only when the result is equipped, after the old piece has been cleared, so
		// the new owner is written last.
		if (isEquip && panel.OnSelect != null)
		{
			//物品数据穿戴
			panel.OnSelect.cardId = cardVo.cardId;
		}
		// The panel closes after every equip reply, whether isEquip is true or false.
		MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CardChangeEquip);
	}
}
