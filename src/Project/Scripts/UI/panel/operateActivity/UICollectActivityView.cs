/*
 * Shows a festival collect activity: a description and an open-end time from the config chosen by
 * festivalVo.activityId, and a scrolling grid with one CollectActivityItem row for each
 * CollectActivityCfg. It binds the same NormalTpy children as the cumulative and buy views, so it
 * keeps its own references to those widgets.
 */
using UnityEngine;
using UIFramework;


public class UICollectActivityView : UIOperateBaseView, IDispose
{
    UILabel des;
    LoopGrid<CollectActivityItem> collectGrid;
    UILabel time;
    public UICollectActivityView(GameObject go, UIOperatePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
        time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "OperateTime/Label");
        time.gameObject.SetActive(true);
        collectGrid = new LoopGrid<CollectActivityItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Welfare/PART_EveryDayTask", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        collectGrid.SetGridMessage(140, 140, 1);
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetCfg(PureSingleton<UIOperateDataMgr>.instance.festivalVo.activityId);
        des.text = cfg.Content;
        time.text = cfg.openTime + "-" + cfg.endTime;
        var cfgs = BaseCfgHelper<CollectActivityCfgHelper, CollectActivityCfg>.instance.GetAllCfg();
        var datas = new System.Collections.Generic.List<object>();
        cfgs.ForEach(a =>
        {
            datas.Add(a);
        });
        // exchangeIndex on the shared data manager is forced to 1 on show when it is unset, and
        // HideView puts it back to 0, so it is non-zero only while this view is open.
        if (PureSingleton<UIOperateDataMgr>.instance.exchangeIndex == 0)
        {
            PureSingleton<UIOperateDataMgr>.instance.exchangeIndex = 1;
        }

        // wantReset is passed straight through; RefreshCollectActivityView calls with false.
        collectGrid.ResetData(datas,wantReset);
    }

    public override void HideView()
    {
        go.SetActive(false);
        collectGrid.ResetData(null);
        PureSingleton<UIOperateDataMgr>.instance.exchangeIndex = 0;
    }

    public void Dispose()
    {

    }
}
