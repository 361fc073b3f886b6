/*
 * Runs the exchange tab of the welfare panel: a diamond refresh cost, a refresh button, and a grid
 * of entries filled from the welfare data manager's exchanges list. RefreshAll reads the next
 * refresh cost, adds entries until the grid matches the data, and fills each one by index.
 * RefreshItem repaints one entry, found by its config id.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWelfareExchangeView : UIWelfareBaseView, IDispose
{
    UIScrollView scroll;
    UIGrid grid;
    GameObject PART_Exchange;
    UILabel CostNum;

    /// <summary>
    /// Entry i is paired with exchanges[i] in RefreshAll. This class only ever appends to the list.
    /// </summary>
    private List<UIWelfareExchangeItem> itemList = new List<UIWelfareExchangeItem>();

    public UIWelfareExchangeView(GameObject go, UIWelfarePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        scroll = GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel");
        grid = go.transform.Find("ContentPanel/Grid").GetComponent<UIGrid>();

        CostNum = GameObjectUtil.FindChildComponent<UILabel>(go, "CostNum/Label");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "RefreshBtn")).onClick =
            (g) =>
            {
                // The cost row is keyed by refeshNum + 1, the next refresh. For example, after 2
                // refreshes it reads row 3.
                var cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIWelfareDataMgr>.instance.refeshNum + 1);
                // The confirm dialog opens only if the diamond check passes. The refresh request
                // is sent by the dialog's yes callback.
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.exchange))
                {
                    UIDialog.ShowTwoBtn(Language.text("ui_welfare_Exchange_RefreshTips", cfg.exchange), "ui_yes", "ui_no", UIWelfareRequest.RefreshExchange);
                }
            };
    }

    public override void UpdateView()
    {
        go.SetActive(true);
        ScrollViewUtil.ResetPositionToTop(scroll);
        RefreshAll();
    }

    private void CreateExchangeItem()
    {
        // The prefab is loaded once and reused for every later entry.
        if (PART_Exchange == null)
        {
            PART_Exchange = AssetMgr.LoadUIPrefab("UI_Welfare/PART_Exchange");
        }

        var go = GameObjectUtil.AddChild(grid.gameObject, PART_Exchange);

        itemList.Add(new UIWelfareExchangeItem(go));
    }

    public override void HideView()
    {
        go.SetActive(false);
    }

    public void RefreshItem(int exchanId, int num)
    {
        var item = itemList.Find(a => a.curCfg.id == exchanId);
        item.RefreshData(num);
    }

    public void RefreshAll()
    {
        var cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIWelfareDataMgr>.instance.refeshNum + 1);
        CostNum.text = cfg.exchange.ToString();

        // Starting at the current count creates only the missing entries. With 3 entries and 5
        // exchanges, two are added.
        for (int i = itemList.Count; i < PureSingleton<UIWelfareDataMgr>.instance.exchanges.Count; i++)
        {
            CreateExchangeItem();
        }

        for (int i = 0; i < PureSingleton<UIWelfareDataMgr>.instance.exchanges.Count; i++)
        {
            itemList[i].UpdateItem(PureSingleton<UIWelfareDataMgr>.instance.exchanges[i]);
        }
    }

    public void Dispose()
    {
        if (itemList != null) itemList.ForEach(item => item.Dispose());
    }
}
