/*
 * One row of the daily top-up list. OnBindItemElements finds its labels, claim button and reward
 * slots once; UpdateItem then maps the row's date to a config id counted from today's config and
 * fills text, rewards and button state. RefreshData redraws only the parts that depend on the
 * shared charge value and claim flag in UIWelfareDataMgr, so it can run after a claim without
 * rebuilding the row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIWelfareTopupItem : GridPartItem, IDispose
{

    internal DayChargeCfg curCfg;
		internal bool isToday;
		private UILabel MissionName;
		private UILabel MissionNum;
		private UILabel Date;
    private GameObject GetBtn;
    private UILabel GetBtnLab;
		/// <summary>
		/// One slot per child of "3Grid", looked up as Item0, Item1 and so on, so the children must
		/// be named in that sequence.
		/// </summary>
		private List<UIBagItem> RewardItems = new List<UIBagItem>();

    public UIWelfareTopupItem()
    {
      
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
		{
			base.OnBindItemElements(go, parent);
			widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");
			Date = go.transform.Find ("Date").GetComponent<UILabel> ();
			var Grid = go.transform.Find ("3Grid");
			for (var i = 0; i < Grid.childCount; i++) 
				RewardItems.Add (new UIBagItem (Grid.Find ("Item" + i).gameObject));
			
			MissionName = GameObjectUtil.FindChildComponent<UILabel> (go, "MissionName");
			MissionNum = GameObjectUtil.FindChildComponent<UILabel> (go, "MissionNum");
			GetBtn = GameObjectUtil.FindChild(go,"GetBtn");
			GetBtnLab = GameObjectUtil.FindChildComponent<UILabel> (GetBtn, "Label");


            MyEventListener.Get(GetBtn).onClick = g => {
				// The click only acts on today's row while the daily reward is still unclaimed;
				// past and future rows ignore it.
				if (!isToday || PureSingleton<UIWelfareDataMgr>.instance.isGetDayChargeReward)
					return;
                // When the charged amount is below this row's target, a dialog offers to open the
                // Topup panel and no request is sent.
                if (PureSingleton<UIWelfareDataMgr>.instance.currChargeValue < curCfg.target)
                {
                    UIDialog.ShowTwoBtn("ui_welfare_Topup_NotEnough", "ui_Confirm", "ui_Cancel", () =>
                     {
                         MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup);
                     });
                    return;
                }
					UIWelfareRequest.GetChargeReward(curCfg.id);
			  };
		}


		public override void UpdateItem (object itemData)
		{
			var data = itemData as UIWelfareTopupItemData;

			var SvrDate = TimerUtils.GetServerTime ();
            var SvrZeroDate = new DateTime(SvrDate.Year, SvrDate.Month, SvrDate.Day);
            // Days from server midnight to the row's date: with server time at 15:30 today and a
            // row dated two days later at 00:00 this is 2.0, so IntDay is 2.
            var Day = (data.date - SvrZeroDate).TotalDays;
            var IntDay = Mathf.FloorToInt((float)Day); ;
            // The row's config id is offset from the current one by IntDay, and IntDay 0 marks
            // today; earlier rows get negative offsets.
            var cfgid = PureSingleton<UIWelfareDataMgr>.instance.currCharegeId + IntDay;
            UpdateItem(cfgid, IntDay == 0, data.cfgID);
        }


        /// <summary>
        /// date is the is-today flag and day is the zero-based position, shown to the player as day
        /// + 1.
        /// </summary>
        public void UpdateItem(int cfgID,bool date,int day)
        {
            curCfg = DayChargeCfgHelper.instance.GetCfg(cfgID);

            isToday = date;
            Date.text = Language.text("ui_welfare_topup_title", day + 1);
            MissionName.text = Language.text("ui_welfare_Topup_ChargeCondition", curCfg.target);

            for (var i = 0; i < curCfg.reward.AllMoney.Count; i++)
                RewardItems[i].UpdateItem((int)curCfg.reward.AllMoney[i].type, curCfg.reward.AllMoney[i].num);
            // Item rewards fill the slots after the money rewards and stop once the slots run out.
            for (var i = 0; i < curCfg.reward.OutCfg.Count; i++)
            {
                if (curCfg.reward.AllMoney.Count + i >= RewardItems.Count)
                    break;
                RewardItems[i + curCfg.reward.AllMoney.Count].UpdateItem(curCfg.reward.OutCfg[i]);
            }
            // Slots past the last reward are hidden.
            for (var i = curCfg.reward.AllMoney.Count + curCfg.reward.OutCfg.Count; i < RewardItems.Count; i++)
                RewardItems[i].go.SetActive(false);


            RefreshData();

        }
        internal void RefreshData()
        {

            MissionNum.text = TextUtil.GetProgressText(PureSingleton<UIWelfareDataMgr>.instance.currChargeValue, curCfg.target);
            // The button is coloured only for today's unclaimed row, and the label reads as
            // claimed only for today's claimed row.
            if (isToday && !PureSingleton<UIWelfareDataMgr>.instance.isGetDayChargeReward)
                ColorUtil.Colour(GetBtn);
            else
                ColorUtil.Gray(GetBtn);
            GetBtnLab.text = isToday && PureSingleton<UIWelfareDataMgr>.instance.isGetDayChargeReward ? Language.text("ui_task_beGot") : Language.text("ui_Receive");
        }

        public void Dispose()
        {
            if (RewardItems != null)
                RewardItems.ForEach(item => 
                {
                    item.Dispose();
                });
        }
    }
