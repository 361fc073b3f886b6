/*
 * Sends each training camp request on the TRAINING_CAMP module under its command id, showing the
 * waiting indicator first; UITrainingCampReception hides it when the reply arrives. Requests that
 * need parameters fill a matching data object, while GetTrainInfo and ResetTrain send only the
 * command.
 */
using System.Collections.Generic;

public class UITrainingCampRequest
{
	public static void Battle(int index)
	{
		UIWaiting.Show();
		UITrainingCampNetVo.BattleCVo data = new UITrainingCampNetVo.BattleCVo();
		data.index = index;
		// Starts an analytics mission named after the wave index.
		TDGAMission.OnBegin(string.Format("训练营{0}波", index));
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.BATTLE, data);

	}
	public static void GetTrainInfo()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.GET_TRAIN_INFO);
	}

	public static void OpenBox(int trainIndex)
	{
		UIWaiting.Show();
		UITrainingCampNetVo.OpenBoxCVo data = new UITrainingCampNetVo.OpenBoxCVo();
		data.trainIndex = trainIndex;
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.OPEN_BOX, data);
	}
	public static void ResetTrain()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.RESET_TRAIN);
	}
	public static void SetBattleCards(List<long> cardIDs)
	{
		UIWaiting.Show();
		UITrainingCampNetVo.SetBattleCardsCVo data = new UITrainingCampNetVo.SetBattleCardsCVo();
		data.cardIds = cardIDs;
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.SET_BATTLE_CARDS, data);
	}
	public static void UseGoods(long cardId, int itemId)
	{
		UIWaiting.Show();
		UITrainingCampNetVo.UseGoodsCVo data = new UITrainingCampNetVo.UseGoodsCVo();
		data.cardId = cardId;
		data.itemId = itemId;
		// One item is used per request.
		data.num = 1;

		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.USE_ITEM, data);
		
	}
	public static void Sweep(int index)//index = 要扫荡的上一波index , 如果要扫荡 第5 波 ，index应该是4
	{
		UIWaiting.Show();
		UITrainingCampNetVo.SweepCVo data = new UITrainingCampNetVo.SweepCVo();
		data.sweepIndex = index;
		GameSocket.SendMessage(ENetModule.TRAINING_CAMP, (int)UITrainingCampCmd.SWEEP_SETCION, data);
	}
}
