/*
 * Plays back a recorded battle. InitReplayData decodes the recorded actions into typed push
 * objects in a queue. NextStepReplay takes one at a time and hands it to the same managers that
 * handle live pushes. When the queue is empty or the end dialog is closed, PlayFinish clears the
 * replay flag and leaves the battle scene. HBattleDataMgr reads that flag when the same card is
 * set as acting twice.
 */
using System.Collections.Generic;
using battle;

public class HReplayBattleMgr : PureSingleton<HReplayBattleMgr>
{
    /// <summary>
    /// The numbers match the codes in ReplayBattleSVo.actionTypes.
    /// </summary>
    public enum BattleActionType : int
	{
        Init = 0,
        Move = 1,
        UseSkill  = 2,
        Round = 3,
        BigRound = 4,
        End = 5
	} 
	
    public bool replay = false;
    public Queue<object> battleList = new Queue<object>();

    public void InitReplayData(ReplayBattleSVo replayVo)
    {
        // actionTypes and actionVideos are parallel lists; if their sizes differ, nothing is
        // played and the battle is left at once.
        if (replayVo.actionTypes.Count != replayVo.actionVideos.Count)
        { 
            PlayFinish();
            OutLog.LogError("准备播放战报，战报type与vo数量不等，需检查");

            return;
        }

        replay = true;

        battleList.Clear();

        int total = replayVo.actionTypes.Count;
        for(int index = 0; index < total; index++)
        {
            // A code outside the enum matches no case and is dropped without being queued.
            switch ((BattleActionType)replayVo.actionTypes[index])
            { 
                case BattleActionType.Init:
                    var battleVo = DataSynHelper.ToObject<BattleInitPushSVo>(replayVo.actionVideos[index]);
                    battleList.Enqueue(battleVo);
                    // The Init step also records the battle type on HBackMainCityMgr.
                    PureSingleton<HBackMainCityMgr>.instance.battleType = battleVo.battleType;
                    break;
                case BattleActionType.Move:
                    battleList.Enqueue(DataSynHelper.ToObject<CardMovePushSVo>(replayVo.actionVideos[index]));
                    break;
                case BattleActionType.UseSkill:
                    battleList.Enqueue(DataSynHelper.ToObject<CardAttackPushSVo>(replayVo.actionVideos[index]));
                    break;
                case BattleActionType.Round:
                    battleList.Enqueue(DataSynHelper.ToObject<CardRoundPushSVo>(replayVo.actionVideos[index]));
                    break;
                case BattleActionType.BigRound:
                    battleList.Enqueue(DataSynHelper.ToObject<SwitchSellGroupPushSVo>(replayVo.actionVideos[index]));
                    break;
                case BattleActionType.End:
                    battleList.Enqueue(DataSynHelper.ToObject<BattleEndSVo>(replayVo.actionVideos[index]));
                    break;
            }
        }

        NextStepReplay();
	}

    public void NextStepReplay()
    { 
        if(battleList == null || battleList.Count == 0)
		{ 
           PlayFinish();
           return;
		}

        object action = battleList.Dequeue();

        // Dispatch goes by the runtime type name of the queued object. Only one action runs per
        // call; later ones wait for the next call.
        switch (action.GetType().Name)
        {
            case "BattleInitPushSVo":
                PureSingleton<HBattleDataMgr>.instance.SetBattleData(action as BattleInitPushSVo);
                break;
            case "CardMovePushSVo":
                PureSingleton<HActorActionMgr>.instance.ExecuteMove((action as CardMovePushSVo).paths);
                break;
            case "CardAttackPushSVo":
                new HBattleAttackPushMgr().AttackPush(action as CardAttackPushSVo);
                break;
            case "CardRoundPushSVo":
                CardRoundPushSVo push = action as CardRoundPushSVo;

                if (push != null)
                {
                    PureSingleton<HBattleDataMgr>.instance.SetOffensiveCardId(push.offensiveGroupId,push.offensiveCardId);
                }

                break;
            case "SwitchSellGroupPushSVo":
                PureSingleton<HBattleRoundMgr>.instance.BigRoundStartPush(action as SwitchSellGroupPushSVo);
                break;
            case "BattleEndSVo":
                string text = string.Empty;

                try
                {
                    BattleEndSVo vo = action as BattleEndSVo;

                    if (vo.isDraw)
                    {
                        text = Language.text("ui_battle_friendPk_draw");
                    }
                    else
                    {
                        BattleGroupSVo group = PureSingleton<HBattleDataMgr>.instance.mapInfo.GetBattleGroupSVo(vo.winnerGroup);
                        // With a decisive result the loser is the other side: winnerGroup 1 gives
                        // 0, and any other value gives 1.
                        BattleGroupSVo enemy = PureSingleton<HBattleDataMgr>.instance.mapInfo.GetBattleGroupSVo(vo.winnerGroup == 1 ? 0 : 1);

                        text = Language.text("ui_battle_friendPk_win", group.name, enemy.name);
                    }
                }
                catch
                {
                    // Any exception while building the localized text falls back to a fixed text.
                    text = "A玩家战胜了B玩家";
                }

                // Closing the dialog ends the replay through PlayFinish.
                UIDialog.ShowOneBtn(text, PlayFinish);

                break;
            default:
                // An object of an unknown type is skipped by moving straight on to the next.
                NextStepReplay();
                break;
        }
	}

    public void EndPlay()
    {
        // Drops every queued action but the last, so the next step runs only the final recorded
        // one.
        while (battleList.Count > 1)
        {
            battleList.Dequeue();
        }
    }

	private void PlayFinish()
    { 
        replay = false;

        // Exits only when IsBattleScene is set, which SetBattleData does when the Init step runs.
        if (PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
        {
            HBattleExitUtil.ExitBattle();
        }
    }
}
