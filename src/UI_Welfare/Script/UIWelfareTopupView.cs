/*
 * Top-up tab of the welfare panel: UpdateView builds one dated row per activity day for a looping
 * grid and shows the cumulative reward progress. RefreshData redraws the existing rows and the
 * progress in place. UpdateJindu sets nowTotal, which the claim button reads, so UpdateView must
 * run before that button is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWelfareTopupView : UIWelfareBaseView, IDispose
{
		public UIWelfareTopupView (GameObject go,UIWelfarePanel parent) : base (go,parent)
		{

		}


    private UIWelfareTotalRewardView totalReward;
    private TotalChargeCfg nowTotal;
    private UILabel TimeText;
    private LoopGrid<UIWelfareTopupItem> topupGrid;

		public override void OnBindPanelElements ()
		{
			totalReward = new UIWelfareTotalRewardView (go);
			
			
			topupGrid = new LoopGrid<UIWelfareTopupItem> (GameObjectUtil.FindChild(go,"ContentPanel/Grid"), "UI_Welfare/PART_DateTopUp", GameObjectUtil.FindChildComponent<UIScrollView>(go,"ContentPanel"), null,null);
			topupGrid.SetGridMessage (140,140,1);

			TimeText = GameObjectUtil.FindChildComponent<UILabel> (go,"TimeText");


			// The cumulative claim compares finishChargeNum with the current total config's
			// target; below it, a dialog offers the Topup panel and no request is sent.
			MyEventListener.Get (GameObjectUtil.FindChild(go,"GetBtn")).onClick = g => 
					{
                        if (PureSingleton<UIWelfareDataMgr>.instance.finishChargeNum < nowTotal.target)
                        {
                            UIDialog.ShowTwoBtn(Language.text("ui_welfare_Topup_OnGetTotalReward", nowTotal.target), "ui_Confirm", "ui_Cancel", () =>
                            {
                                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup);
                            });
                            return;
                        }
						UIWelfareRequest.GetTotalChargeReward(nowTotal.id);

					};


		}


    public override void UpdateView()
		{
			go.SetActive(true);
			var List = new List<object>();

			var nowActivity = PureSingleton<UIWelfareDataMgr>.instance.GetConfig(UIWelfareType.TopUp);

			// Row count is the activity span rounded up: Open on day 1 at 00:00 and End on day 7
			// at 12:00 give 6.5 days, so 7 rows dated Open + 0 through Open + 6.
			var totalDay = Mathf.CeilToInt ((float)(nowActivity.End - nowActivity.Open).TotalDays);
			for (int i = 0; i < totalDay; i++) 
			{
				List.Add (new UIWelfareTopupItemData(i,nowActivity.Open.AddDays(i)));
			}

			topupGrid.ResetData (List);
			// The list is scrolled back to the first day each time the view is shown.
			topupGrid.GotoIndex (0);

			UpdateJindu ();

			TimeText.text = nowActivity.openTime + "-" + nowActivity.endTime;

		}

		public override void HideView ()
		{
			go.SetActive (false);
		}

    public void RefreshData()
    {
        // Only the grid's live items are refreshed; rows built later read fresh values in
        // UpdateItem.
        foreach (var item in topupGrid.itemList)
            item.RefreshData();
				UpdateJindu ();
    }

    private void UpdateJindu()
    {
        // The total config follows currCumulativeId, so after it changes the next progress shows
        // the next tier's reward and target.
        nowTotal = TotalChargeCfgHelper.instance.GetCfg(PureSingleton<UIWelfareDataMgr>.instance.currCumulativeId);
        totalReward.UpdateJindu(nowTotal.Reward, PureSingleton<UIWelfareDataMgr>.instance.finishChargeNum, nowTotal.target);
    }

    public void Dispose()
    {
        if (totalReward != null)
            totalReward.Dispose();
        if (topupGrid != null)
            topupGrid.Dispose();
    }
}
