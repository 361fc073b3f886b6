/*
 * Shows the arena battle result: the player's icon and name, the rank tier looked up from
 * arenaDan, a win, tie or loss marker, and the arena score as a Point money entry. After 2000 on
 * the battle map's timer, it hands off to the reward panel when the result carries a reward.
 * Otherwise it lets a background click close the panel and exit the battle.
 */
using UnityEngine;
using battle;
using UIFramework;

public class UIJJCBattleResultLogic : UIBaseLogic<UIJJCBattleResultPanel>
{
    protected override void InitPanel()
    {
    }
}

public class UIJJCBattleResultPanel : UIBasePanel
{
	private UITexture teamIcon;
	private UILabel nameLabel;
	private UISprite danIcon;
	private UILabel danNameLabel;
	private UIGrid MoneyReward;
	private GameObject winGo;
	private GameObject tieGo;
	private GameObject lostGo;

	private BattleEndSVo endVo;

	private bool isCanClose;

	protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
	}

    protected override void OnBindPanelElements()
	{
		teamIcon = transform.Find ("Settle/MyTeamIcon").GetComponent<UITexture>();
		nameLabel = transform.Find ("Settle/MyName").GetComponent<UILabel>();
		danIcon = transform.Find ("Settle/JJCRank/RankIcon").GetComponent<UISprite>();
		danNameLabel = transform.Find ("Settle/JJCRank/RankName").GetComponent<UILabel>();
		winGo = transform.Find ("WinOrLost/Win").gameObject;
		tieGo = transform.Find ("WinOrLost/Tie").gameObject;
		lostGo = transform.Find ("WinOrLost/Lost").gameObject;
		MoneyReward = transform.Find ("Settle/MoneyReward").GetComponent<UIGrid>();

		// All three markers start hidden at bind time, and OnShowPanel turns one of them on.
		winGo.SetActive(false);
		tieGo.SetActive(false);
		lostGo.SetActive(false);
	}

	public override void InitData (PanelData panelData)
	{
		endVo = panelData.data as BattleEndSVo;
	}

	protected override void OnShowPanel()
	{
		// Clears the previous score entry before a new one is added below.
		GameObjectUtil.DestroyChildren(MoneyReward.gameObject, false);

		teamIcon.mainTexture = AssetMgr.LoadIcon (PlayerData.playerVo.icon);
		nameLabel.text = PlayerData.playerVo.name;
		DanCfg danCfg = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg (endVo.arenaDan);
		// With no tier config for arenaDan, the icon and name keep whatever they showed before.
		if (danCfg != null) {
			danIcon.spriteName = danCfg.icon;
			danNameLabel.text = danCfg.name;
		}

		// A draw takes priority. Otherwise, comparing winnerGroup with our group id decides win or
		// loss.
		if (endVo.isDraw) {
			tieGo.SetActive(true);
		} else if (endVo.winnerGroup == HBattleDataMgr.instance.mapInfo.GetOurGroupId()) {
			winGo.SetActive(true);
		} else {
			lostGo.SetActive(true);
		}

		UIMoneyItem uiMoney = BagItemUtil.GetMoneyItem(MoneyReward.gameObject);
		uiMoney.UpdateItem (new RewardMoney (MoneyType.Point, endVo.arenaScore));
		MoneyReward.repositionNow = true;

		isCanClose = false;
		// With a reward, isCanClose stays false, so background clicks never close this panel; it
		// hides itself and the reward panel handles the exit.
		if (endVo.myReward != null) {
			HBattleMap.timeMgr.DoOnce (2000, delegate {
				Hide();
				MessageCenter.PostMessage (EMessage.Open_View, new object[]{EPanelID.BattleRecode, new PanelData(endVo.myReward, true)});
			}, false, new object[0]);
		} else {
			HBattleMap.timeMgr.DoOnce (2000, delegate {
				isCanClose = true;
			}, false, new object[0]);
		}
	}

	public override void BgClickEvent()
	{
		if (!isCanClose) {
			return;
		}

		base.BgClickEvent();
		HBattleExitUtil.ExitBattle();
	}

    protected override void OnHidePanel()
    {
		if (teamIcon)
        {
            // Drops the icon texture reference when the panel hides.
            teamIcon.mainTexture = null;
        }

        base.OnHidePanel();
    }
}
