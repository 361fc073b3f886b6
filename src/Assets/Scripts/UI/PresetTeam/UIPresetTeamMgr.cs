/*
 * Routes the preset-team screen's reads and edits of the lineup to the store that owns the lineup
 * for the current battleType. The store can be the arena, training, escort, loot, activity or
 * team-copy data managers, or the player's own battle group for every other type. Callers set
 * battleType, and where needed levelId or fubenCfg, before using any member, because each property
 * and method re-checks battleType on every call. FriendCard holds at most one borrowed assist card
 * and sits outside all those lists. GetMaxNum gives the slot limit that the bottom view uses to
 * lock slots and to check the lineup size.
 */
using System.Collections.Generic;

/**
 * @brief 阵容管理类
 */
public class UIPresetTeamMgr : PureSingleton<UIPresetTeamMgr>
{
	/// <summary>
	/// Fixed cap for the default battle group, and the fallback limit in GetMaxNum for types it
	/// does not list.
	/// </summary>
	public const int maxIntoNum = 5;
	public battle.EBattleType battleType;
	public int levelId;
    /// <summary>
    /// Read when filtering the card library for CopyActivity and when entering that battle (its id
    /// is sent).
    /// </summary>
    public FubenCfg fubenCfg;
    /// <summary>
    /// Only one friend card can be chosen at a time; the panel clears it to null each time it is
    /// shown.
    /// </summary>
    public CardVo FriendCard;

	/// <summary>
	/// Ids of the cards in the lineup; JJC and RANK_ARENA share the arena list, and Escort and Loot
	/// read two different lists from the same escort manager.
	/// </summary>
	public List<long> cardIdList
	{
		get
		{
			if (battleType == battle.EBattleType.JJC || battleType == battle.EBattleType.RANK_ARENA)
			{
				return PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardIdList;
			}
			else if (battleType == battle.EBattleType.Training)
			{
				return PureSingleton<UITrainingCampDataMgr>.instance.tempcarIdList;
			}
            else if (battleType == battle.EBattleType.Escort)
            {
                return PureSingleton<UIEscortDataMgr>.instance.tempcarIdList;
            }
            else if (battleType == battle.EBattleType.Loot)
            {
                return PureSingleton<UIEscortDataMgr>.instance.LootTempCardIdList;
            }
            else if (battleType == battle.EBattleType.CopyActivity)
            {
                return PureSingleton<UICopyActivityDataMgr>.instance.CardIdList;
            }
            else if (battleType == battle.EBattleType.TeamCopy)
            {
                return PureSingleton<UITeamCopyDataMgr>.instance.CardIdList;
            } 
			else 
			{
				return PlayerData.playerVo.GetBattleGroup();
			}
		}
	}

    /// <summary>
    /// Friend assist cards carry a non-zero FriendId, set when the Friend tab is filled, and are
    /// matched against FriendCard by that id, not by cardId. Every other card is looked up in
    /// cardIdList, so with FriendCard null no friend card ever counts as in battle.
    /// </summary>
    public bool isInBattle(CardVo card)
    {
        if (card.FriendId != 0)
        {
            return FriendCard != null && FriendCard.FriendId == card.FriendId;
        }
        return cardIdList.Contains(card.cardId);
    }

	/// <summary>
	/// Same mapping as cardIdList but yields CardVo objects; in the default branch it is the
	/// player's whole card list, not only the battle group.
	/// </summary>
	public List<CardVo> cardList
	{
		get
		{
			if (battleType == battle.EBattleType.JJC || battleType == battle.EBattleType.RANK_ARENA)
			{
				return PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardList;
			}
			else if (battleType == battle.EBattleType.Training)
			{
				return PureSingleton<UITrainingCampDataMgr>.instance.TempCardList;
			}
            else if (battleType == battle.EBattleType.Escort)
            {
                return PureSingleton<UIEscortDataMgr>.instance.TempCardList;
            }
            else if (battleType == battle.EBattleType.Loot)
            {
                return PureSingleton<UIEscortDataMgr>.instance.LootTempCardList;
            }
            else if (battleType == battle.EBattleType.CopyActivity)
            {
                return PureSingleton<UICopyActivityDataMgr>.instance.CardList;
            }
            else if (battleType == battle.EBattleType.TeamCopy)
            {
                return PureSingleton<UITeamCopyDataMgr>.instance.CardList;
            }
			else
			{
				return PlayerData.playerVo.cardVoList;
			}
        }
	}

	/// <summary>
	/// Only the default branch enforces a cap here: once the group holds maxIntoNum (5) ids,
	/// further adds are ignored without notice. The other modes leave limits to their own managers.
	/// No duplicate check is made; ContainsBattleList answers that question.
	/// </summary>
	public void AddBattleCard(long cardId)
	{
		if (battleType == battle.EBattleType.JJC || battleType == battle.EBattleType.RANK_ARENA)
		{
			PureSingleton<UIJJCDataMgr>.instance.AddBattleCard(cardId);
		}
		else if (battleType == battle.EBattleType.Training)
		{
			PureSingleton<UITrainingCampDataMgr>.instance.AddBattleCard(cardId);
		}
        else if (battleType == battle.EBattleType.Escort)
        {
            PureSingleton<UIEscortDataMgr>.instance.AddBattleCard(cardId);
        }
        else if (battleType == battle.EBattleType.Loot)
        {
            PureSingleton<UIEscortDataMgr>.instance.AddLootCard(cardId);
        }
        else if (battleType == battle.EBattleType.CopyActivity)
        {
            PureSingleton<UICopyActivityDataMgr>.instance.AddBattleCard(cardId);
        }
        else if (battleType == battle.EBattleType.TeamCopy)
        {
            PureSingleton<UITeamCopyDataMgr>.instance.AddBattleCard(cardId);
        }
		else if (PlayerData.playerVo.GetBattleGroup().Count < maxIntoNum)
		{
			PlayerData.playerVo.GetBattleGroup().Add(cardId);
		}
	}

	public void RemoveBattleCard(long cardId)
	{
		if (battleType == battle.EBattleType.JJC || battleType == battle.EBattleType.RANK_ARENA)
		{
			PureSingleton<UIJJCDataMgr>.instance.RemoveBattleCard(cardId);
		}
		else if (battleType == battle.EBattleType.Training)
		{
			PureSingleton<UITrainingCampDataMgr>.instance.RemoveBattleCard(cardId);
		}
        else if (battleType == battle.EBattleType.Escort)
        {
            PureSingleton<UIEscortDataMgr>.instance.RemoveBattleCard(cardId);
        }
        else if (battleType == battle.EBattleType.Loot)
        {
            PureSingleton<UIEscortDataMgr>.instance.RemoveLootCard(cardId);
        }
        else if (battleType == battle.EBattleType.CopyActivity)
        {
            PureSingleton<UICopyActivityDataMgr>.instance.RemoveBattleCard(cardId);
        }
        else if (battleType == battle.EBattleType.TeamCopy)
        {
            PureSingleton<UITeamCopyDataMgr>.instance.RemoveBattleCard(cardId);
        }
		else
		{
			PlayerData.playerVo.GetBattleGroup().Remove(cardId);
		}
	}

	/// <summary>
	/// Loot uses ContainsLootList and the other mode managers use ContainsBattleList, so the answer
	/// always comes from the same store that Add and Remove change.
	/// </summary>
	public bool ContainsBattleList(long cardId)
	{
		if (battleType == battle.EBattleType.JJC || battleType == battle.EBattleType.RANK_ARENA)
		{
			return PureSingleton<UIJJCDataMgr>.instance.ContainsBattleList(cardId);
		}
		else if (battleType == battle.EBattleType.Training)
		{
			return PureSingleton<UITrainingCampDataMgr>.instance.ContainsBattleList(cardId);
		}
        else if (battleType == battle.EBattleType.Escort)
        {
            return PureSingleton<UIEscortDataMgr>.instance.ContainsBattleList(cardId);
        }
        else if (battleType == battle.EBattleType.Loot)
        {
            return PureSingleton<UIEscortDataMgr>.instance.ContainsLootList(cardId);
        }
        else if (battleType == battle.EBattleType.CopyActivity)
        {
            return PureSingleton<UICopyActivityDataMgr>.instance.ContainsBattleList(cardId);
        }
        else if (battleType == battle.EBattleType.TeamCopy)
        {
            return PureSingleton<UITeamCopyDataMgr>.instance.ContainsBattleList(cardId);
        }
		else
		{
			return PlayerData.playerVo.GetBattleGroup().Contains(cardId);
		}
	}

	/// <summary>
	/// Reads battleType and levelId through the singleton instance, which is this same object. Main
	/// and Branch ask the copy data for the limit of the current level; the five listed types are
	/// fixed at 5; TeamCopy needs 2. JJC, Training, Escort and Loot fall through and keep
	/// maxIntoNum, so they also get 5.
	/// </summary>
	public int GetMaxNum()
	{
		int result = maxIntoNum;
		switch (PureSingleton<UIPresetTeamMgr>.instance.battleType)
		{
		case battle.EBattleType.Main:
		case battle.EBattleType.Branch:
			result = PureSingleton<UICopyDataMgr>.instance.GetMapIntoBattleNum(PureSingleton<UIPresetTeamMgr>.instance.levelId, PureSingleton<UIPresetTeamMgr>.instance.battleType);
			break;
		case battle.EBattleType.MiningBoss:
		case battle.EBattleType.Miracle:
        case battle.EBattleType.UnionBoss:
        case battle.EBattleType.FriendPk:
        case battle.EBattleType.CopyActivity:
			result = 5;
			break;
        case battle.EBattleType.TeamCopy :
            result = 2;
            break;
		}
		return result;
	}
}
