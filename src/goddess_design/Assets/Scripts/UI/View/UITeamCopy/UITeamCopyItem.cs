/*
 * Shows one team dungeon entry from a TeamCopyCfg, and on click opens its detail view if the
 * dungeon is open and the player's level is high enough. UpdateItem(object) or
 * UpdateItem(TeamCopyCfg) stores the config in data, then the parameterless UpdateItem fills the
 * icon, name, level limit, first drop, hour window, date and coupon cost. openDay holds a day of
 * week (0 is Sunday, as DayOfWeek cast to int), a start hour and an end hour. A window whose start
 * hour is above its end hour runs past midnight into the next day. The open test uses server time,
 * in SetOpenStatus for display and again in the click handler.
 */
using UIFramework;
using System;
using UnityEngine;

public class UITeamCopyItem : GridPartItem, IDispose
{
	/// <summary>
	/// Set by the UpdateItem overloads; the click handler and every refresh read it, so an
	/// UpdateItem call must come before any click or refresh.
	/// </summary>
	internal TeamCopyCfg data;
	UISprite Icon;
	UILabel TeamCopyName;
	GameObject Opening;
	UILabel limitLV;
	UIBagItem DropItem;
	UILabel TimeLabel;
	UILabel DayLabel;

	UILabel NeedNum;

	public UITeamCopyItem() {}

	public UITeamCopyItem(GameObject go)
	{
		// Binds without a parent panel, for items built directly from a GameObject rather than by
		// a grid.
		OnBindItemElements(go, null);
	}

	public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		Icon = go.GetComponent<UISprite>();
		TeamCopyName = GameObjectUtil.FindChildComponent<UILabel>(go, "TeamCopyName");
		Opening = GameObjectUtil.FindChild(go, "ING");
		limitLV = GameObjectUtil.FindChildComponent<UILabel>(go, "limitLV");

		DropItem = new UIBagItem(GameObjectUtil.FindChild(go, "DropGrid/PART_Item"));

		TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Time/TimeLabel");
		DayLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Time/DayLabel");
		NeedNum = GameObjectUtil.FindChildComponent<UILabel>(go, "CostRuchangquan/NumLabel");


		MyEventListener.Get(go).onClick = (g) =>
		{
			DateTime curTime = TimerUtils.GetServerTime();
			
			// Open if today is the open day, the hour has reached the start, and either the end is
			// still ahead or the window wraps past midnight. Because && binds tighter than ||, it
			// is also open if yesterday was the open day, the window wraps and the end hour is
			// still ahead. Example with {5, 22, 2}: Friday 23:00 and Saturday 01:00 are open,
			// Saturday 02:00 is not.
			bool isopen1 = ((int)curTime.DayOfWeek == data.openDay[0] && curTime.Hour >= data.openDay[1] && (curTime.Hour < data.openDay[2] || data.openDay[1] > data.openDay[2])) ||
				((data.openDay[0] == 6 && curTime.DayOfWeek == DayOfWeek.Sunday) ||
					(data.openDay[0] == (int)curTime.DayOfWeek - 1)) && data.openDay[1] > data.openDay[2] && data.openDay[2] > curTime.Hour;

			if (!isopen1)
			{
				UIDialog.Show("ui_teamCopy_notOpen");
				return;
			}
			// The level gate comes after the time gate, so a closed dungeon shows the not-open
			// dialog even to a low-level player.
			if (PlayerData.playerVo.level < data.openLv)
			{
				NetResultCode.TipResult(EResultCode.error_player_lv_not_enough);
				return;
			}

			MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TCopyInfo, new PanelData(data));
		};

	}

	public override void UpdateItem(object itemData)
	{
		// Stores the grid's item data as the config before refreshing the widgets.
		data = itemData as TeamCopyCfg;
		UpdateItem();


	}

	public void UpdateItem()
	{
		Icon.spriteName = data.Icon;
		TeamCopyName.text = data.FubenName;
		SetOpenStatus();
		limitLV.text = Language.text("ui_teamCopy_limitLv", data.openLv);

		// Only the first drop entry is shown; with none, the empty UpdateItem clears the drop
		// slot.
		if (data.dropCfg.Count > 0)
		{
			DropItem.UpdateItem(data.dropCfg[0]);
		}
		else
		{

			DropItem.UpdateItem();
		}

		if (data.openDay != null && data.openDay.Count >= 3)
		{
			// Example: {5, 22, 2} shows 22:00-2:00.
			TimeLabel.text = string.Format("{0}:00-{1}:00", data.openDay[1], data.openDay[2]);
		}
		else
		{
			TimeLabel.text = string.Empty;
		}

		DateTime curTime = TimerUtils.GetServerTime();
		// Picks the date shown relative to the server day: tomorrow when the open day is the next
		// weekday (Sunday after Saturday counts), yesterday when it was the previous weekday,
		// otherwise today.
		if ((data.openDay[0] == 0 && curTime.DayOfWeek == DayOfWeek.Saturday) || (data.openDay[0] - (int)curTime.DayOfWeek == 1))
		{
			DayLabel.text = curTime.AddDays(1).ToShortDateString();
		}
		else if ((data.openDay[0] == 6 && curTime.DayOfWeek == DayOfWeek.Sunday) || ((int)curTime.DayOfWeek - data.openDay[0] == 1))
		{
			DayLabel.text = curTime.AddDays(-1).ToShortDateString();
		}
		else
			DayLabel.text = curTime.ToShortDateString();


		NeedNum.text = data.costCoupon.ToString();
	}

	public void UpdateItem(TeamCopyCfg data)
	{
		// Activates the item's object before filling it.
		this.go.SetActive(true);
		this.data = data;
		UpdateItem();
	}

	void SetOpenStatus()
	{
		DateTime curTime = TimerUtils.GetServerTime();
		// Without at least three openDay entries the entry counts as closed and is grayed.
		if (data.openDay != null && data.openDay.Count >= 3)
		{

			bool isopen1 = ((int)curTime.DayOfWeek == data.openDay[0] && curTime.Hour >= data.openDay[1] && (curTime.Hour < data.openDay[2] || data.openDay[1] > data.openDay[2])) ||
				((data.openDay[0] == 6 && curTime.DayOfWeek == DayOfWeek.Sunday) ||
					(data.openDay[0] == (int)curTime.DayOfWeek - 1)) && data.openDay[1] > data.openDay[2] && data.openDay[2] > curTime.Hour;

			Opening.SetActive(isopen1);

			// Open entries are drawn in colour and closed ones grayed.
			if (isopen1)
			{
				ColorUtil.Colour(go);
			}
			else
				ColorUtil.Gray(go);


		}
		else
		{
			Opening.SetActive(false);

			ColorUtil.Gray(go);
		}
	}

	public void Dispose()
	{

	}
}
