/*
 * Shows the previous season's top entries and a refreshing time label. The constructor binds three
 * slots, Player0 to Player2. UpdateView fills them from the data manager's preRanks, resets any
 * leftover slots, and starts a looping timer that refreshes the label until HideView removes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIJJCDanRankView : UIBaseView
{
    UILabel LestTime;

	List<UIJJCLastRankItem> lastItems = new List<UIJJCLastRankItem>();
	public UIJJCDanRankView (GameObject go):base(go)
	{
        Transform LestSeason = GameObjectUtil.FindChildTrans(go, "LestSeason");
        for (int i = 0; i < 3; i++)
        {
            lastItems.Add(new UIJJCLastRankItem(GameObjectUtil.FindChildGO(LestSeason, "Player" + i)));
        }

        LestTime = GameObjectUtil.FindChildComponent<UILabel>(go, "LestTime");
	}

	public override void UpdateView ()
	{
		go.SetActive (true);
		// Entries past the third are ignored. With fewer entries, for example one, slots 1 and 2
		// are reset by the parameterless UpdateItem below.
		for (int i = 0; i < PureSingleton<UIJJCDataMgr>.instance.preRanks.Count; i++)
		{
			if (i >= lastItems.Count)
			{
				break;
			}
			lastItems [i].UpdateItem (PureSingleton<UIJJCDataMgr>.instance.preRanks [i]);
		}

		for (int i = PureSingleton<UIJJCDataMgr>.instance.preRanks.Count; i < lastItems.Count; i++)
		{
			lastItems [i].UpdateItem ();
		}

        RefreshTime();

        // Removing the handler first stops repeated UpdateView calls from registering RefreshTime
        // more than once.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(RefreshTime);
        TimerBaseManager<TimerManager>.instance.DoLoop(60 * 1000, RefreshTime);
    }

    void RefreshTime()
    {
        LestTime.text = UIJJCUtil.GetLestTime();
    }

    public override void HideView()
    {
        base.HideView();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(RefreshTime);
    }
}
