/*
 * Team dungeon list panel: it shows the player's counts of three bless items and of entry coupons,
 * plus a scrolling grid of the dungeon entries configured for now. Each time the panel is shown it
 * rereads the counts from the bag and rebuilds the grid from TeamCopyCfgHelper.GetNowCfg, so each
 * UITeamCopyItem gets a fresh config. OnBless and OnAdd are supplied from outside and wired to the
 * bless and add-coupon buttons.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UITeamCopyPanel : UIBasePanel
{
	/// <summary>
	/// Must be assigned before AddDelegate runs: that method copies the current delegate value into
	/// the button, so a later reassignment is not seen.
	/// </summary>
	public UIEventListener.VoidDelegate OnBless;
	public UIEventListener.VoidDelegate OnAdd;

	UILabel StoneNum0;
	UILabel StoneNum1;
	UILabel StoneNum2;

	UILabel EnterNum;

	UILabel Tips;

	LoopGrid<UITeamCopyItem> copyGrid;
	GameObject PART_TeamCopy;

	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.First;
	}

	protected override void OnBindPanelElements()
	{
		StoneNum0 = GameObjectUtil.FindChildComponent<UILabel>(transform, "RightPart/3ziyuanGrid/YinglingNum0/Label");
		StoneNum1 = GameObjectUtil.FindChildComponent<UILabel>(transform, "RightPart/3ziyuanGrid/YinglingNum1/Label");
		StoneNum2 = GameObjectUtil.FindChildComponent<UILabel>(transform, "RightPart/3ziyuanGrid/YinglingNum2/Label");
		
		EnterNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "RightPart/Ruchangquan/NumLabel");
		Tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "RightPart/Ruchangquan/Label");
		// The grid builds its cells from the UI_TeamCopy/PART_TeamCopy prefab and scrolls inside
		// the Panel scroll view.
		copyGrid = new LoopGrid<UITeamCopyItem>(GameObjectUtil.FindChildGO(transform, "Panel/Anchor/Grid"),
	                                                      "UI_TeamCopy/PART_TeamCopy",
	                                                      GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"), null,null);

		copyGrid.SetGridMessage(286, 110, 1);
	}

	protected override void OnShowPanel()
	{
		RefreshNum();
		RefreshCopyItem();

		// The hint text takes the coupon restore time from WorldRule.
		Tips.text = Language.text("ui_teamCopy_time", WorldRule.addCoupon_time);
	}

	void RefreshCopyItem()
	{
		List<TeamCopyCfg> list = BaseCfgHelper<TeamCopyCfgHelper,TeamCopyCfg>.instance.GetNowCfg();
		// ResetData takes an object list, hence the conversion; each item then receives its
		// TeamCopyCfg through UpdateItem(object).
		copyGrid.ResetData(ListUtil.ToObjectList(list));
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RightPart/YinglingBtn")).onClick = OnBless;
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RightPart/Ruchangquan/AddBtn")).onClick = OnAdd;
	}

	/// <summary>
	/// Reads each bless item count from the bag, then refreshes the coupon count.
	/// </summary>
	internal void RefreshNum()
	{
		StoneNum0.text = UIBagDataMgr.instance.GetItemNum(WorldRule.bless_yingling_1).ToString();
		StoneNum1.text = UIBagDataMgr.instance.GetItemNum(WorldRule.bless_yingling_2).ToString();
		StoneNum2.text = UIBagDataMgr.instance.GetItemNum(WorldRule.bless_yingling_3).ToString();

		RefreshEnterNum();
	}

	internal void RefreshEnterNum()
	{
		// Shows the text returned by UITeamCopyUtil.GetEnterNum as is.
		EnterNum.text = UITeamCopyUtil.GetEnterNum();
	}

}
