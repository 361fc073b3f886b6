/*
 * Builds the map tab of the battle menu. The constructor sets the exit button text and visibility
 * and the battle purpose text, then fills the minimap grid with one cell per passage-table entry.
 * Show refreshes every cell with the actor standing on it and the terrain background. The exit
 * button either ends a replay at once or asks for confirmation before surrendering for our group.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

/// <summary>
/// 我方第一面板
/// </summary>
public class UIBattleMenuMap : TabBase
{

    private UILabel battlePurpose, exitBtnLabel;
	private UIGrid miniGrid;
	private GameObject PART_minimap;
	/// <summary>
	/// Minimap cell objects; entry i shows passage-table entry i and is reused across refreshes.
	/// </summary>
	private List<GameObject> goList = new List<GameObject>();

	public UIBattleMenuMap (Transform mTf) : base (mTf)
	{
		exitBtnLabel = transform.Find("ExitBtn/Label").GetComponent<UILabel>();
		// In replay mode the button ends playback, so it gets different text from the admit-defeat
		// label.
		if (HReplayBattleMgr.instance.replay)
		{
			exitBtnLabel.text = Language.text("battle_end_replay");
		} else {
			exitBtnLabel.text = Language.text("battle_admit_defeat");
		}

		// The exit button is shown only when nextPassMainId is strictly greater than
		// WorldRule.battle_to_level_Exit.
		transform.Find("ExitBtn").gameObject.SetActive(UICopyDataMgr.instance.nextPassMainId > WorldRule.battle_to_level_Exit);
        
        PART_minimap = AssetMgr.LoadUIPrefab("UI_Battle/PopUp/PART_minimap");

        battlePurpose = transform.Find("BattlePurpose/Label").GetComponent<UILabel>();
        miniGrid = transform.Find("MiniMap/Panel/Grid").GetComponent<UIGrid>();

		MyEventListener.Get(transform.Find("ExitBtn").gameObject).onClick = OnExitBtnClick;

		// The grid wraps after map-height cells, so with a height of 5 and 20 passage entries it
		// lays out 4 lines of 5; GetIndexToNode must match this ordering.
		miniGrid.maxPerLine = HBattleDataMgr.instance.mapInfo.height;

		battlePurpose.text = HBattlePurposeMgr.instance.GetPurposeDes(HBattleDataMgr.instance.mapInfo.mapCfg);

		List<HGridInfo> passageGrid = HBattleDataMgr.instance.mapInfo.passageCfg.passtable;
		// goList is empty at construction, so this adds one cell for each passage entry.
		if (goList.Count < passageGrid.Count)
		{
			for (int i = goList.Count; i < passageGrid.Count; i++)
			{
				goList.Add (GameObjectUtil.AddChild (miniGrid.gameObject, PART_minimap));
			}
		}
		for (int i = 0; i < goList.Count; i++)
		{
			if (i < passageGrid.Count)
			{
				goList[i].SetActive (true);
				UpdateMinimapGrid (goList[i], passageGrid[i], i);
			} else {
				goList[i].SetActive (false);
			}
		}
		// Asks the grid to lay out the newly added children again.
		miniGrid.repositionNow = true;
	}

	public override void Show()
	{
		base.Show();
		List<HGridInfo> passageGrid = HBattleDataMgr.instance.mapInfo.passageCfg.passtable;
		for (int i = 0; i < passageGrid.Count; i++)
		{
			// Indexes goList by passage index, so it relies on the constructor having created at
			// least that many cells.
			UpdateMinimapGrid (goList[i], passageGrid[i], i);
		}
	}

    /// <summary>
    /// 初始化小地图
    /// </summary>
    private void UpdateMinimapGrid(GameObject go, HGridInfo gridInfo, int index)
    {
		// The cell index is turned into a map node so the actor standing there can be found; with
		// no actor, the Character icon is hidden.
		Vector2 node = HBattleDataMgr.instance.mapInfo.GetIndexToNode (index);
		HBattleActor hba = HBattleActorMgr.instance.GetPositionTarget(node);

		if (hba != null)
		{
			go.transform.Find("Character").gameObject.SetActive(true);
			go.transform.Find("Character").GetComponent<UISprite>().spriteName = HBattleMapUtil.GetActorTypeIcon(hba.actorInfo);
		} else {
			go.transform.Find("Character").gameObject.SetActive(false);
		}

		go.transform.GetComponent<UISprite>().spriteName = HBattleMapUtil.GetMiniMapBg(gridInfo.Attribute());
    }

	private void OnExitBtnClick(GameObject go)
	{
		// A replay ends without confirmation; the arena types JJC and RANK_ARENA only get
		// different confirmation text, and both routes reach OnGiveUp.
		if (HReplayBattleMgr.instance.replay) {
			HReplayBattleMgr.instance.EndPlay ();
			MessageCenter.PostMessage (EMessage.Hide_View, new object[]{UIFramework.EPanelID.BattleBackMenu});
        }
        else if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.JJC || HBattleDataMgr.instance.mapInfo.battleType == EBattleType.RANK_ARENA)
        {
            UIDialog.ShowTwoBtn(Language.text("battle_jjc_affirm_giveUp"), OnGiveUp, null);
        }
        else
        {
            UIDialog.ShowTwoBtn(Language.text("battle_fb_affirm_giveUp"), OnGiveUp, null);
        }
	}

    private void OnGiveUp()
    {
		// The menu is hidden before the surrender request is sent for our group.
		MessageCenter.PostMessage (EMessage.Hide_View, new object[]{UIFramework.EPanelID.BattleBackMenu});
        HBattleRequest.Surrender(HBattleDataMgr.instance.mapInfo.GetOurGroupId());
    }
}
