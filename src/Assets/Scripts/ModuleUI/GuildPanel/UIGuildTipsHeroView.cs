/*
 * Keeps one card item for each child of Grid, named PART_Card0 upward. UpdateView fills and shows
 * the first cards for the given data, hides the rest and ignores any data beyond the card count.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
public class UIGuildTipsHeroView
{
    internal GameObject go;
    UIGrid grid;
    List<PartCardItem> CardList = new List<PartCardItem>();

    public UIGuildTipsHeroView(GameObject go)
    {
        this.go = go;
        var gridTrans = GameObjectUtil.FindChildTrans(go, "Grid");
        grid = gridTrans.GetComponent<UIGrid>();

        for (int i = 0; i < gridTrans.childCount; i++)
        {
            CardList.Add(new PartCardItem(GameObjectUtil.FindChildGO(gridTrans, "PART_Card" + i)));
        }
    }

    public void UpdateView(List<CardVo> datas)
    {
        var maxCount = CardList.Count;
        var dataCount = datas.Count;
        for (int i = 0; i < maxCount; i++)
        {
            CardList[i].go.SetActive(i < dataCount);
            if (i < dataCount)
                CardList[i].UpdateItem(datas[i]);
        }

        // Asks the NGUI grid to lay out its children again after their visibility has changed.
        grid.repositionNow = true;
    }
}
