/*
 * Shows one row for each card experience item config in a grid, creating rows on demand and
 * reusing them. UpdateData grows the row list to match the config list, fills and shows the rows
 * in use, hides any extra rows and then asks the grid to reposition.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICardUpgradeView : UICardBaseView
{
    private UnityEngine.GameObject TinypillPrefab;
    private UIGrid grid;
    private List<UIEXPCardItem> itemList = new List<UIEXPCardItem>();

    public UICardUpgradeView(UICardPanel mCardPanel, UnityEngine.GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    protected override void OnBindPanelElements()
    {
        this.grid = this.go.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
    }

    protected override void UpdateData(bool wantReset)
    {
        List<ItemCfg> cardExpCardList = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.CardExpCardList;
        if (this.itemList.Count < cardExpCardList.Count)
        {
            // Rows are added but never destroyed, so the list keeps the largest size it has
            // reached.
            for (int i = this.itemList.Count; i < cardExpCardList.Count; i++)
            {
                this.CreateExpCardItem();
            }
        }
        for (int j = 0; j < this.itemList.Count; j++)
        {
            if (j < cardExpCardList.Count)
            {
                this.itemList[j].go.SetActive(true);
                this.itemList[j].UpdateData(cardExpCardList[j]);
            }
            else
            {
                this.itemList[j].go.SetActive(false);
            }
        }
        // Repositions the grid so that hidden rows leave no gaps.
        this.grid.repositionNow = true;
    }

    private void CreateExpCardItem()
    {
        // The prefab is loaded on first use and reused for every row after that.
        if (this.TinypillPrefab == null)
        {
            this.TinypillPrefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_Tinypill");
        }
        UnityEngine.GameObject obj2 = GameObjectUtil.AddChild(this.grid.gameObject, this.TinypillPrefab);
        this.itemList.Add(new UIEXPCardItem(obj2, base.cardPanel));
    }
}
