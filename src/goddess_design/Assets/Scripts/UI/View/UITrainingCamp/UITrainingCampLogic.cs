/*
 * Connects the training camp panel to its data and requests. InitPanel hands the panel the static
 * configure, fight and reset handlers. It also supplies paired add and remove actions that
 * subscribe the panel to instruction, refresh, item use and bag change messages. Each removal
 * names the same handler as its registration so it can be matched. The fight handler uses the
 * stored progress to choose between battling and sweeping the next wave.
 */
using UIFramework;




public class UITrainingCampLogic : UIBaseLogic<UITrainingCampPanel>
{
	static UIEventListener.VoidDelegate OnConfigure = (g) =>
	{
		// The preset team view reads battleType, so it is set before the view opens.
		PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Training;

		MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CampPresetTeam);
	};

	static UIEventListener.VoidDelegate OnFight = (g) =>
	{
				int count = PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.onBattleCards.Count;
				// The fight is refused when the lineup is empty, when any lineup card is dead, or
				// once currIndex reaches 9.
				if (count == 0){UIDialog.Show("ui_training_unhaveCard"); return;}
				for (int i = 0; i < count; i++)
				{
					if (PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.onBattleCards[i].isTrainDead)
					{
						UIDialog.Show("ui_training_cardWasDead");return;
					}
				}
				if (PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex >= 9)
				{
					UIDialog.Show("ui_training_wasCross");return;
				}

				// When the next wave lies below currStartIndex, the player is offered both a sweep
				// and a normal battle for it. Example: currIndex 3 with currStartIndex 6 makes
				// wave 4 eligible; at currIndex 5, wave 6 goes straight to battle.
				if (PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex + 1 < PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currStartIndex)
				{
					UIDialog.ShowTwoBtn("ui_training_sweep_tips", () => UITrainingCampRequest.Sweep(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex + 1),
						() => UITrainingCampRequest.Battle(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex + 1) );
				}
				else
				{
					UITrainingCampRequest.Battle(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex + 1);
				}


		

	};



	static UIEventListener.VoidDelegate OnReset = (g) =>
	{
		// The price comes from the BuyCountCfg for the next reset, currResetCount + 1.
		BuyCountCfg buyCfg = BaseCfgHelper<BuyCountCfgHelper,BuyCountCfg>.instance.GetCfg(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currResetCount + 1);
		UITrainingCampNetVo.GetTrainingInfoSVo info = PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo;

		// Example: a VIP allowance of 2 with 2 resets used refuses the reset.
		if (PlayerData.playerVo.CurVipCfg.reset_train_everyday <= info.currResetCount)
		{
			UIDialog.Show("ui_training_resetCountNotEnough");
		}
		else
		{
			// The confirmation dialog appears only when the diamond check passes; the reset
			// request and the purchase record run on confirm.
			if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, buyCfg.resetCost))
			{
				UIDialog.ShowTwoBtn(Language.text("ui_training_resetTips", buyCfg.resetCost), () => {
					UITrainingCampRequest.ResetTrain(); TDGAUtil.OnPurchase("重置训练营", 1, buyCfg.resetCost);});
			}

		}
	};


	protected override void InitPanel()
	{
		panel.OnConfigure = OnConfigure;
		panel.OnFight = OnFight;
		panel.OnReset = OnReset;

		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage<int, bool>(EMessage.TrainingCamp_Instruction, panel.UpdateGuai);
			MessageCenter.AddMessage<int, bool>(EMessage.TrainingCamp_BoxInstruction, panel.UpdateBox);
			MessageCenter.AddMessage(EMessage.TrainingCamp_Refresh, RefreshAll);
			MessageCenter.AddMessage<long, int>(EMessage.TrainingCamp_UseItem, OnUseItem);
			MessageCenter.AddMessage(EMessage.Bag_List_Refresh, RefreshItem);

		};
		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage<int, bool>(EMessage.TrainingCamp_Instruction, panel.UpdateGuai);
			MessageCenter.RemoveMessage<int, bool>(EMessage.TrainingCamp_BoxInstruction, panel.UpdateBox);
			MessageCenter.RemoveMessage(EMessage.TrainingCamp_Refresh, RefreshAll);
			MessageCenter.RemoveMessage<long, int>(EMessage.TrainingCamp_UseItem, OnUseItem);
			MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, RefreshItem);

		};
	}

	void OnUseItem(long cardId , int itemId)
	{
		panel.RefreshCardList();
		panel.RefreshOnSelect();

		// Lists are refreshed before the effect is created for the used item on that card.
		panel.CreateFX(cardId, itemId);
	}
	void RefreshAll()
	{
		panel.RefreshAll();
	}

	void RefreshItem()
	{
		panel.RefreshItemList();
	}
}
