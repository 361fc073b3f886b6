/*
 * Shows one escort option from EscortCfg: its name, duration, reward icon and count, diamond cost
 * and the matching type art. Clicking the escort button starts team selection for that option. The
 * click handler reads CurrentData, so UpdateItem has to run before the button is used.
 */
using UnityEngine;

public class UIEscortChooseCarItem
{
	internal EscortCfg CurrentData;


	UILabel Name;
	UILabel CostTime;
	UISprite GoodsIcon;
	UILabel GoodsNum;
	UILabel CostDiamonds;

    GameObject AType;
    GameObject BType;
    GameObject CType;
	
	public UIEscortChooseCarItem(GameObject  go){
		Name = GameObjectUtil.FindChildComponent<UILabel>(go,"Name/Label");
		CostTime = GameObjectUtil.FindChildComponent<UILabel>(go, "goods/TimeLabel/Label");
		GoodsIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "goods/CoinIcon");
		GoodsNum = GameObjectUtil.FindChildComponent<UILabel>(go,"goods/CoinIcon/Label");
		CostDiamonds = GameObjectUtil.FindChildComponent<UILabel>(go,"YunsongBtn/CostD/Label");

        AType = GameObjectUtil.FindChild(go, "AType");
        BType = GameObjectUtil.FindChild(go, "BType");
        CType = GameObjectUtil.FindChild(go, "CType");

		MyEventListener.Get(GameObjectUtil.FindChild(go,"YunsongBtn")).onClick = (g)=>{
            // If no escorts are left, a dialog blocks the choice.
            if (PureSingleton<UIEscortDataMgr>.instance.escortInfo.convoyNum <= 0)
            {
                UIDialog.Show("ui_escort_cantEscort");
                return;
            }
            // A free option skips the wallet check; a positive cost needs enough diamonds; any
            // other value does nothing.
            if (CurrentData.needDiamond == 0 || CurrentData.needDiamond > 0 && UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, CurrentData.needDiamond))
            {
                // The chosen config is stored for the preset team screen, and battleType is set to
                // Escort before that screen opens.
                PureSingleton<UIEscortDataMgr>.instance.CurrentChoose = CurrentData;
                PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Escort;
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EscortPresetTeam);
            }
		};
	}

	public void UpdateItem(EscortCfg escort){
		CurrentData = escort;
		Name.text = CurrentData.CarName;
		CostTime.text = UIEscortUtil.GetCostTimeText(CurrentData.finishTime);
		// The reward item id is cast to MoneyType to look up its icon.
		GoodsIcon.spriteName= UIShopUtil.GetIconName((MoneyType)CurrentData.itemId);
        GoodsNum.text = CurrentData.itemNum.ToString();
        CostDiamonds.text = UIEscortUtil.GetCostDiamonds(CurrentData.needDiamond);


        AType.SetActive(CurrentData.type == EscortType.AType);
        BType.SetActive(CurrentData.type == EscortType.BType);
        CType.SetActive(CurrentData.type == EscortType.CType);
	}
}
