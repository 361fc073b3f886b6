/*
 * Holds the client copy of the training camp state from the server, plus the staged list of card
 * ids for a new lineup. Reception handlers feed it. SetTrainingInfo stores the first load and
 * opens the panel, ResetTrainingInfo and the RefreshTrainingInfo overloads update it and notify
 * the UI, and ChangeCard and OnSweep apply single changes. Most members read trainingInfo
 * directly, so SetTrainingInfo or ResetTrainingInfo has to have run first. Registration with
 * DisposeDataMgr lets Dispose drop the state.
 */
using UIFramework;
using System.Collections.Generic;
using System.Linq;

public class UITrainingCampDataMgr : PureSingleton<UITrainingCampDataMgr>,IDispose
{
	internal UITrainingCampNetVo.GetTrainingInfoSVo trainingInfo;
	
	internal List<CardVo> TempCardList { 
		get {
			// Builds a new list on each read by looking up every staged id in UICardDataMgr.
			return tempcarIdList.Select(a => PureSingleton<UICardDataMgr>.instance.GetCard(a)).ToList(); }}

	/// <summary>
	/// Ids of the cards in the current lineup; the battle reply handler enters battle with this
	/// list.
	/// </summary>
	internal List<long> cardIdList { get{ return trainingInfo.onBattleCards.Select(a => a.cardId).ToList();}}
	internal List<long> tempcarIdList = new List<long>();

	public UITrainingCampDataMgr()
	{
		PureSingleton<DisposeDataMgr>.instance.Add(this);
	}

	public void SetTrainingInfo(UITrainingCampNetVo.GetTrainingInfoSVo trainingInfo)
	{
		this.trainingInfo = trainingInfo;

		MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TrainingCamp);
	}

	internal void ResetTrainingInfo(UITrainingCampNetVo.GetTrainingInfoSVo ReTrainingInfo)
	{
		if (trainingInfo == null)
		{
			trainingInfo = ReTrainingInfo;
		}

		// Copies only the progress fields, keeping the held onBattleCards. Every lineup card is
		// then set alive with full HP and MP, since 1 is a full bar.
		trainingInfo.currIndex = ReTrainingInfo.currIndex;
		trainingInfo.currResetCount = ReTrainingInfo.currResetCount;
		trainingInfo.getedBox = ReTrainingInfo.getedBox;
		trainingInfo.myTragets = ReTrainingInfo.myTragets;
		trainingInfo.currStartIndex = ReTrainingInfo.currStartIndex;

		PureSingleton<UICardDataMgr>.instance.OnResetTraining();

		trainingInfo.onBattleCards.ForEach(a =>
		{
			a.isTrainDead = false; a.trainHp = 1; a.trainMp = 1;
		});

		MessageCenter.PostMessage(EMessage.TrainingCamp_Refresh);
	}
	internal void RefreshTrainingInfo(UITrainingCampNetVo.PushPassSVo pushPass)
	{
		if (pushPass.isPass)
		{
			// The lineup and card states are replaced even when the wave was not passed.
			trainingInfo.currIndex = pushPass.index;
		}

		trainingInfo.onBattleCards = pushPass.onBattleCards;

		for (int i = 0, count = pushPass.onBattleCards.Count; i < count; i++)
		{
			PureSingleton<UICardDataMgr>.instance.ChangeCard(pushPass.onBattleCards[i],true);
		}


		MessageCenter.PostMessage(EMessage.TrainingCamp_Refresh);
	}

	internal void RefreshTrainingInfo(List<CardVo> list)
	{
		trainingInfo.onBattleCards = list;

		// After the server accepts a lineup, closes the preset team view and returns to the camp
		// panel.
		MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CampPresetTeam);
		MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TrainingCamp);
	}



	internal bool ContainsBattleList(long cardId)
	{
		return tempcarIdList.Contains(cardId);
	}
	internal void AddBattleCard(long cardId)
	{
		// The staged lineup holds at most five cards, and only cards known to UICardDataMgr.
		if (tempcarIdList == null || tempcarIdList.Count >= 5){ return;}
		CardVo card = PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
		if (card == null){return;}
		
		tempcarIdList.Add(cardId);
	}
	internal void RemoveBattleCard(long cardId)
	{
		if (trainingInfo == null){return;}
		// Removes every copy of the id.
		tempcarIdList.RemoveAll(a => {return a == cardId;});

	}

	internal void ChangeCard(CardVo cardVo)
	{
		// Replaces the lineup entry with the same cardId; FindIndex returns -1 when none matches,
		// and indexing with it throws.
		trainingInfo.onBattleCards[trainingInfo.onBattleCards.FindIndex(a => a.cardId == cardVo.cardId)] = cardVo;
	}


	public void Dispose()
	{
		trainingInfo = null;
	}

	internal void OnSweep(UITrainingCampNetVo.SweepSVo sweep)
	{
		// Progress jumps straight to the swept wave before the reward is shown and the UI
		// refreshed.
		trainingInfo.currIndex = sweep.sweepIndex;
		//给奖励
		PureSingleton<UIGetRewardMgr>.instance.ShowReward(sweep.reward);

		MessageCenter.PostMessage(EMessage.TrainingCamp_Refresh);
	}
}
