/*
 * Shows battle rewards. InitData takes a RewardResultVo and a flag. OnShowPanel clears and refills
 * the money grid and the item grid, sets the title sprite from the flag, runs a level-up check at
 * 1800, and allows closing at 2000 on the shared TimerManager. A background click after that
 * closes the panel and exits the battle.
 */
using battle;
using UnityEngine;
using UIFramework;

public class UIBattleRecodeLogic : UIBaseLogic<UIBattleRecodePanel>
{
    protected override void InitPanel()
    {
    }
}

/// <summary>
/// 战斗奖励面板
/// </summary>
public class UIBattleRecodePanel : UIBasePanel
{
	public RewardResultVo myReward;
	private bool hasCardExp;
	private UIGrid MoneyReward;
	private UIGrid rewardGrid;
	private UISprite titleSprite;
	private bool isCanClose;

	protected override void InitPanelProperty()
	{
		m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
	}

	protected override void OnBindPanelElements()
	{
		rewardGrid = transform.Find ("ContainerItems/Grid").GetComponent<UIGrid>();
		MoneyReward = transform.Find ("OtherRecodeGrid").GetComponent<UIGrid>();
		titleSprite = transform.Find ("pai/dun/Sprite").GetComponent<UISprite>();
	}

	public override void InitData (PanelData panelData)
	{
		myReward = panelData.data as RewardResultVo;
		// data2 has to be a boxed bool. A null or any other type makes the unboxing cast throw.
		hasCardExp = (bool)panelData.data2;
	}

	protected override void OnShowPanel()
	{
		isCanClose = false;
		// The level-up check fires shortly before closing is allowed.
		TimerBaseManager<TimerManager>.instance.DoOnce(1800, delegate {
			PureSingleton<UILevelUpMgr>.instance.CheckShowUpLevel();
		}, false, new object[0]);
		TimerBaseManager<TimerManager>.instance.DoOnce(2000, delegate {
			isCanClose = true;
		}, false, new object[0]);

		// Both grids are emptied first so that entries from an earlier show do not pile up.
		GameObjectUtil.DestroyChildren(MoneyReward.gameObject, false);
		GameObjectUtil.DestroyChildren(rewardGrid.gameObject, false);

		UIMoneyItem moneyItem = null;
		// Adds one money item per configured money entry, then one bag item per reward item. An
		// empty list leaves its grid empty.
		myReward.rewardCfg.AllMoney.ForEach (delegate(RewardMoney rewardMoney) {
			moneyItem = BagItemUtil.GetMoneyItem(MoneyReward.gameObject);
			moneyItem.UpdateItem (rewardMoney);
		});
		MoneyReward.repositionNow = true;

		myReward.items.ForEach (delegate(RewardItemVo rewardVo) {
			UIBagItem bagItem = BagItemUtil.GetBagItem(rewardGrid.gameObject);
			bagItem.UpdateItem (rewardVo);
		});
		rewardGrid.repositionNow = true;

		// The title sprite switches on the flag. Both the win panel and the arena result panel
		// pass true.
		titleSprite.spriteName = hasCardExp ? "结算-获得" : "结算win标志";
	}

	public override void BgClickEvent()
	{
		if (!isCanClose) {
			return;
		}

		base.BgClickEvent();
		HBattleExitUtil.ExitBattle();
	}
}
