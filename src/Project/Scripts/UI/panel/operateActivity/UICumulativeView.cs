/*
 * Lists the reward tiers of the open cumulative top-up or cumulative spend activity. Both tabs
 * share this view and take the activity id from cumulativeVo.openInfoVos. The tiers are the
 * CumulativeActivityCfg group for that id, minus any whose id is already in hasGetRewardList, so
 * claimed tiers drop out on the next UpdateView.
 */
using System;
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UICumulativeView :UIOperateBaseView,IDispose
{
    LoopGrid<UICumulativeItem> cumulativeGrid;
    UILabel time;
    UILabel Des;
    public UICumulativeView(GameObject go, UIOperatePanel parent):base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        cumulativeGrid = new LoopGrid<UICumulativeItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Welfare/PART_EveryDayTask", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        cumulativeGrid.SetGridMessage(140, 140, 1);
        time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "OperateTime/Label");
        time.gameObject.SetActive(true);
        Des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetCfg(PureSingleton<UIOperateDataMgr>.instance.cumulativeVo.openInfoVos.activityId);
        Des.text = cfg.Content;
        time.text = cfg.openTime + "-" + cfg.endTime;
        // The grid is emptied with null before the new list is set; HideView uses the same call to
        // clear it.
        cumulativeGrid.ResetData(null);
        List<CumulativeActivityCfg> cfgs = BaseCfgHelper<CumulativeActivityCfgHelper, CumulativeActivityCfg>.instance.GetByGroup(PureSingleton<UIOperateDataMgr>.instance.cumulativeVo.openInfoVos.activityId);
        cfgs.RemoveAll(a => { return PureSingleton<UIOperateDataMgr>.instance.cumulativeVo.hasGetRewardList.Contains(a.id); });
        List<object> datas = new List<object>();
        // LoopGrid takes a List<object>, so each config is added as an object.
        cfgs.ForEach(a =>
        {
            datas.Add(a);
        });
        cumulativeGrid.ResetData(datas);
    }

    public override void HideView()
    {
        go.SetActive(false);
        cumulativeGrid.ResetData(null);
    }

    public void Dispose()
    {
        
    }
}
