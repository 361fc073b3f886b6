/*
 * Shows the seven-day sign-in tab: a title from the activity config whose id is the
 * UIOperateType.SevenSign value, and a grid with one UISevenItem for each SevenDayActivityCfg. The
 * time label is hidden when the view is bound.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;


public class UISevenSignView : UIOperateBaseView, IDispose
{
    private UILabel dec;
    private LoopGrid<UISevenItem> grid;
    private UILabel time;
    public UISevenSignView(GameObject go, UIOperatePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        dec = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "SevenTitle");

        grid = new LoopGrid<UISevenItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Welfare/Part_EveryDaySign", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        grid.SetGridMessage(140, 140, 1);
        time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "OperateTime/Label");
        time.gameObject.SetActive(false);
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        // This config is looked up by id through GetCfg, whereas the card and code views use
        // GetBySort.
        var cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetCfg((int)UIOperateType.SevenSign);
        dec.text = cfg.Content;
        var cfgs = BaseCfgHelper<SevenDayActivityCfgHelper, SevenDayActivityCfg>.instance.cfgs.Values;
        var datas = new List<object>();
        foreach (var item in cfgs)
        {
            datas.Add(new UISevenItemData(item.id));
        }

        grid.ResetData(datas);
    }

    public override void HideView()
    {
        go.SetActive(false);
        // Passing null empties the grid; UpdateView rebuilds every row from the configs each time
        // it runs.
        grid.ResetData(null);
    }

    public void Dispose()
    {
    }
}
