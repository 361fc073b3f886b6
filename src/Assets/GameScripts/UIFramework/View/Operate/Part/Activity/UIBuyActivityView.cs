/*
 * Operate page for the festival buy activity: UpdateView looks up the OperActivityCfg for
 * festivalVo's activityId to show its description and time range, then fills a LoopGrid of
 * UIBuyActivityItem rows with each BuyActivityCfg not yet bought. festivalVo must have been
 * received before the page is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuyActivityView : UIOperateBaseView, IDispose
{

    private UILabel des;

    private LoopGrid<UIBuyActivityItem> buyGrid;
    private UILabel time;

    public UIBuyActivityView(GameObject go, UIOperatePanel parent) : base(go, parent)
    {

    }

    public override void OnBindPanelElements()
    {
        des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
        time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "OperateTime/Label");
        buyGrid = new LoopGrid<UIBuyActivityItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Operate/PART_Tpyactivitie2", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        buyGrid.SetGridMessage(140, 140);
        time.gameObject.SetActive(true);
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        // Clears the grid before the rows are rebuilt.
        buyGrid.ResetData(null);

        OperActivityCfg opercfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetCfg(PureSingleton<UIOperateDataMgr>.instance.festivalVo.activityId);

        des.text = opercfg.Content;

        // Shows the opening and end times joined by a hyphen.
        time.text = opercfg.openTime + "-" + opercfg.endTime;

        List<BuyActivityCfg> DatasList = BaseCfgHelper<BuyActivityCfgHelper, BuyActivityCfg>.instance.GetAllCfg();
        // Drops rows whose id the server lists as bought; for config ids 1, 2, 3 and bought [2],
        // only rows 1 and 3 remain.
        DatasList.RemoveAll(a => PureSingleton<UIOperateDataMgr>.instance.festivalVo.buyActivityHasGeted.Contains(a.id));

        // The grid takes a list of objects, so the configs are copied into one.
        List<object> datas = new List<object>();
        DatasList.ForEach(a => datas.Add(a));
        buyGrid.ResetData(datas);
    }

    public override void HideView()
    {
        go.SetActive(false);
        // Hiding also empties the grid, so the next UpdateView rebuilds it.
        buyGrid.ResetData(null);
    }

    public void Dispose()
    {

    }

}
