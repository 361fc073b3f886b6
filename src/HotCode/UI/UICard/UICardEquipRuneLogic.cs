/*
 * Handles the crystal slot panel: the unequip and equip buttons send UICardRequest calls for the
 * card, area and grid in panel.data and then hide the panel, and Card_RuneOnSelect messages update
 * the preview and the equip button.
 */
using UnityEngine;

/// <summary>
/// 水晶芯界面逻辑
/// </summary>
public class UICardEquipRuneLogic : UIBaseLogic<UICardEquipRunePanel>
{
	protected override void InitPanel()
	{
		panel.OnClose = (go) => { Hide(); };
		panel.OnDown = (go) => 
		{
			if (panel.data.Current == null)
			{
				return;
			}
			// aren is cast to int and sent one higher than its stored value; UpCrystal below does
			// the same.
			UICardRequest.DownCrystal(panel.data.CardId, (int)panel.data.aren + 1, panel.data.grid);
			Hide(); 
		};
		panel.OnUp = (go) =>
		{
			if (panel.afterInfo.data == null)
			{
				return;
			}
			UICardRequest.UpCrystal(panel.data.CardId,(int) panel.data.aren + 1, panel.data.grid, panel.afterInfo.data.baseId);
			Hide();
		};
		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage<GoodsSVo>(EMessage.Card_RuneOnSelect, OnRuneSelect);
		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage<GoodsSVo>(EMessage.Card_RuneOnSelect, OnRuneSelect);
		};
	}

	private void OnRuneSelect(GoodsSVo data)
	{
		if (data != null)
		{
			ColorUtil.Colour(panel.Btn_Up);
		}
		else
		{
			ColorUtil.Gray(panel.Btn_Up,true);
		}

		panel.afterInfo.UpdateItem(data);

	}
}
