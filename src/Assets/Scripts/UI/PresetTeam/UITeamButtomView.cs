/*
 * Holds the lineup slots at the bottom of the preset-team screen, adding slot locks and a
 * mode-specific start action on top of the arena embattle view. The start button checks the lineup
 * size against UIPresetTeamMgr.GetMaxNum for the current battle type, then sends the request or
 * opens the screen that mode needs. SetLock and UnLock show or hide lock covers on the slots;
 * SetLock also trims the player's battle group to the limit.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UITeamButtomView : UIJJCEmbattleButtomView
{
    protected GameObject LockParent;
    protected List<GameObject> LockItems = new List<GameObject>();

    public UITeamButtomView(GameObject mGo, CardItemNture mItemNture) : base(mGo, mItemNture)
    {
        // Lock covers are found as Lock0..Lock(n-1) under LockParent, where n is its child count;
        // LockItems index matches the slot index.
        Transform ranksPanel = GameObjectUtil.FindChildTrans(mGo, "MyRanks/RanksPanel/LockParent");
        LockParent = ranksPanel.gameObject;
        int lockCount = ranksPanel.childCount;
        for (int i = 0; i < lockCount; ++i)
        {
            LockItems.Add(GameObjectUtil.FindChildGO(ranksPanel, "Lock" + i));
        }
    }

    /// <summary>
    /// Most modes need 1 to maxNum cards, for example Main with a limit of 3 refuses both 0 and 4
    /// cards. TeamCopy needs exactly maxNum (2). Training and Miracle check no count. Arena modes
    /// go to the base class.
    /// </summary>
    protected override void OnBattleClick(GameObject go)
    {
        int maxNum = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
        switch (PureSingleton<UIPresetTeamMgr>.instance.battleType)
        {
        case battle.EBattleType.Main:
        case battle.EBattleType.Branch:
        case battle.EBattleType.MiningBoss:
		{
			int count = PlayerData.playerVo.GetBattleGroup().Count;
			if (count < 1 || count > maxNum)
			{
				UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
				return;
			}
			if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.Main)
			{
				// If total fighting power is below NeedForce, a two-button dialog asks first and
				// CopyEnterFight runs only on confirm; otherwise the fight starts at once.
				int totalFighting = PureSingleton<UIPresetTeamMgr>.instance.cardList.Sum(cardVo => cardVo.fighting);
				CopyMainCfg copyMainCfg = PureSingleton<UICopyDataMgr>.instance.copyInfo.copyCfg;
				if (totalFighting < copyMainCfg.NeedForce)
				{
					UIDialog.ShowTwoBtn(Language.text("UI_Copy_NeedForce_Tips", totalFighting, copyMainCfg.NeedForce), CopyEnterFight);
					return;
				}
			}
			CopyEnterFight();
			break;
		}
		case battle.EBattleType.JJC:
		case battle.EBattleType.RANK_ARENA:
			base.OnBattleClick(go);
            break;
        case battle.EBattleType.Training:
            UITrainingCampRequest.SetBattleCards(PureSingleton<UITrainingCampDataMgr>.instance.tempcarIdList);
            break;
        case battle.EBattleType.Miracle:
			MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.PresetTeam);
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.MiracleBattle);
            break;
        case battle.EBattleType.UnionBoss:
			{
				int countBos = PlayerData.playerVo.GetBattleGroup().Count;
				if (countBos < 1 || countBos > maxNum)
				{
					UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
					return;
				}
				UIGuildRequest.BattleBoss();
				break;
			}
        case battle.EBattleType.Escort:
			{
				int countEscort = PureSingleton<UIEscortDataMgr>.instance.TempCardList.Count;
				if (countEscort < 1 || countEscort > maxNum)
				{
					UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
					return;
				}
				// A zero diamond cost starts the escort directly; any other cost asks for
				// confirmation showing the cost and car name.
				EscortCfg escortCfg = PureSingleton<UIEscortDataMgr>.instance.CurrentChoose;
				if (escortCfg.needDiamond == 0)
				{
					StartEscort();
				}
				else
				{
					UIDialog.ShowTwoBtn(Language.text("ui_escort_startTips", escortCfg.needDiamond, escortCfg.CarName), StartEscort);
				}
				break;
			}
        case battle.EBattleType.Loot:
			{
				int countLoot = PureSingleton<UIEscortDataMgr>.instance.LootTempCardList.Count;
				if (countLoot < 1 || countLoot > maxNum)
				{
					UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
					return;
				}
				// Loot starts no battle here; it saves the loot lineup, navigates back and hides
				// this panel.
				PureSingleton<UIEscortDataMgr>.instance.SaveLootCard();
				UIFramework.UIManager.Instance.BackNavigation();
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.PresetTeam);
				break;
			}
        case battle.EBattleType.CopyActivity:
        {
			int countActivity = PureSingleton<UICopyActivityDataMgr>.instance.CardList.Count;
            if (countActivity < 1 || countActivity > maxNum)
            {
				UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                return;
            }
            UICopyActivityRequest.EnterBattle(PureSingleton<UIPresetTeamMgr>.instance.fubenCfg.id);
            break;
        }
        case battle.EBattleType.TeamCopy:
        {
			int countTeamCopy = PureSingleton<UITeamCopyDataMgr>.instance.CardList.Count;
            // TeamCopy requires an exact count; with maxNum 2, both 1 and 3 cards show the tip.
            if (countTeamCopy != maxNum)
            {
				UIDialog.JustShowText(Language.text("ui_teamCopy_enterTips",maxNum));
                return;
            }
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.TCopyPreset);
            UITeamCopyRequest.ChangeCard(PureSingleton<UITeamCopyDataMgr>.instance.CardIdList);
            break;
        }

        }
    }

	/// <summary>
	/// Static so it can be passed as a dialog callback; records the battle type, then enters with
	/// the player's battle group.
	/// </summary>
	static void CopyEnterFight()
	{
		TDGAUtil.OnRecordTalkingData(PureSingleton<UIPresetTeamMgr>.instance.battleType);
		HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PlayerData.playerVo.GetBattleGroup());
	}

    /// <summary>
    /// 设置上阵上限
    /// </summary>
    public void SetLock()
    {
        // Example with 5 slots and maxNum 2: LockParent is shown, Lock0 and Lock1 are hidden, and
        // Lock2..Lock4 are shown. When maxNum equals the slot count, LockParent is hidden.
        int maxNum = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
        int count = LockItems.Count;
        LockParent.SetActive(maxNum != count);

        for (int i = 0; i < count; ++i)
        {
            LockItems[i].SetActive(i >= maxNum);
        }

        List<long> battleGroup = PlayerData.playerVo.GetBattleGroup();
        // RemoveRange keeps the first maxNum ids; 5 ids with maxNum 3 removes 2 from index 3. This
        // always trims the player's own group, whatever the mode.
        if (battleGroup.Count > maxNum)
        {
            battleGroup.RemoveRange(maxNum, battleGroup.Count - maxNum);
        }
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public void UnLock()
    {
        // Hides each lock cover but leaves LockParent's active state as SetLock last set it.
        LockItems.ForEach(a => 
        { 
            a.SetActive(false); 
        });
    }

    public void StartEscort()
    {
        // Sends the chosen escort id with the temp id list, while OnBattleClick counted
        // TempCardList.
        UIEscortRequest.Convoy(PureSingleton<UIEscortDataMgr>.instance.CurrentChoose.id, PureSingleton<UIEscortDataMgr>.instance.tempcarIdList);
    }
}
