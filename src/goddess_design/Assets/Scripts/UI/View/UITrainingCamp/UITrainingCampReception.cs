/*
 * Handles every training camp reply from the server, keyed by command id, and routes the parsed
 * data into UITrainingCampDataMgr, the reward display or the battle scene. The waiting indicator
 * shown by each UITrainingCampRequest call is hidden first for any command, including failures and
 * unknown ones. A failed result shows the result tip and stops. A successful one updates the data
 * and posts TrainingCamp_Refresh or TrainingCamp_UseItem so the open panel redraws.
 */
using UIFramework;
using System.Collections.Generic;
using battle;


public class UITrainingCampReception : NetBaseReception<UITrainingCampReception>, INetReception
{
	public void ProcessNetMessage(int mCmd, string json, string clientJson)
	{
		UIWaiting.Hide();
		switch ((UITrainingCampCmd)mCmd)
		{
			case UITrainingCampCmd.GET_TRAIN_INFO:
				
				// The first load is stored without a result check and opens the camp panel.
				UITrainingCampNetVo.GetTrainingInfoSVo trainInfo = json.ToObject<UITrainingCampNetVo.GetTrainingInfoSVo>();
				PureSingleton<UITrainingCampDataMgr>.instance.SetTrainingInfo(trainInfo);

				break;
			case UITrainingCampCmd.SET_BATTLE_CARDS:

				UITrainingCampNetVo.SetBattleCardsSVo setBattleCards = json.ToObject<UITrainingCampNetVo.SetBattleCardsSVo>();

				if (setBattleCards.result != EResultCode.scucess){ NetResultCode.TipResult(setBattleCards.result); return;}
				PureSingleton<UITrainingCampDataMgr>.instance.RefreshTrainingInfo(setBattleCards.onBattleCards);

				break;
			case UITrainingCampCmd.BATTLE:
				CommonResult battle = json.ToObject<CommonResult>();

				if (battle.result != EResultCode.scucess){ NetResultCode.TipResult(battle.result); return;}
				// The battle uses the lineup already stored, not ids from the reply.
				List<long> list = PureSingleton<UITrainingCampDataMgr>.instance.cardIdList;
				
				// With an empty lineup, battle_into_num is shown with a count of 1 instead of
				// entering battle.
				if (list == null || list.Count == 0)
				{
					UIDialog.JustShowText(Language.text("battle_into_num", 1));
					return;
				}

				PureSingleton<UIPresetTeamMgr>.instance.battleType = EBattleType.Training;
				HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, list);

				break;
			case UITrainingCampCmd.OPEN_BOX:
				UITrainingCampNetVo.OpenBoxSVo open = json.ToObject<UITrainingCampNetVo.OpenBoxSVo>();
				
				if (open.result == EResultCode.scucess)
				{
					// The box index is recorded as collected before the refresh, so the box
					// redraws as opened.
					PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.getedBox.Add(open.trainIndex);
					MessageCenter.PostMessage(EMessage.TrainingCamp_Refresh);
					PureSingleton<UIGetRewardMgr>.instance.ShowReward(open.resultVo);
				}
				else
				{
					NetResultCode.TipResult(open.result); 
					return;
				}
				break;
			case UITrainingCampCmd.RESET_TRAIN:

				UITrainingCampNetVo.GetTrainingInfoSVo reset = json.ToObject<UITrainingCampNetVo.GetTrainingInfoSVo>();
				
				if (reset.result == EResultCode.scucess)
				{
					PureSingleton<UITrainingCampDataMgr>.instance.ResetTrainingInfo(reset);

					// Resets flagged as system resets update the state without a dialog.
					if (!reset.isSystemReset)
					{
						UIDialog.Show("ui_training_resetSuccess");
					}
				}
				else
				{
					NetResultCode.TipResult(reset.result); 
					return;
				}



				break;
			case UITrainingCampCmd.PUSH_PASS:
				UITrainingCampNetVo.PushPassSVo push = json.ToObject<UITrainingCampNetVo.PushPassSVo>();
				// The pass is recorded for analytics before the state update.
				TDGAUtil.OnRecordTalkingData(push);
				PureSingleton<UITrainingCampDataMgr>.instance.RefreshTrainingInfo(push);
				
				break;
			case UITrainingCampCmd.USE_ITEM:
				UITrainingCampNetVo.UseGoodsSVo useGoods = json.ToObject<UITrainingCampNetVo.UseGoodsSVo>();
				
				if (useGoods.result == EResultCode.scucess)
				{
					// Both the global card data and the camp lineup get the updated card before
					// the panel is told which card and item were used.
					PureSingleton<UICardDataMgr>.instance.ChangeCard(useGoods.cardSVo,true);
					PureSingleton<UITrainingCampDataMgr>.instance.ChangeCard(useGoods.cardSVo);
					MessageCenter.PostMessage(EMessage.TrainingCamp_UseItem, useGoods.cardSVo.cardId,useGoods.itemId);
				}
				else
				{
					NetResultCode.TipResult(useGoods.result);
				}
				break;
			case UITrainingCampCmd.SWEEP_SETCION:
				UITrainingCampNetVo.SweepSVo sweep = json.ToObject<UITrainingCampNetVo.SweepSVo>();
				if (sweep.result == EResultCode.scucess)
				{
					PureSingleton<UITrainingCampDataMgr>.instance.OnSweep(sweep);
				}
				else
				{
					NetResultCode.TipResult(sweep.result);
				}
				
				break;
			default:
				
				break;
		}
	}
}
