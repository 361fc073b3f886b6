/*
 * Holds the scrolling mine field as a recycling LoopGrid of ruler rows, each holding LineLength
 * field tiles. A flat tile index is split into a row (index / LineLength) and a column (index %
 * LineLength). Updates go only to rows the loop grid currently has built; rows outside it are
 * skipped and return null from the lookups. The constructor also writes the shared MaxLine row
 * count that UIMiningPanel uses when it scrolls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMiningDiggingsView : IDispose
{
    internal LoopGrid<UIMiningRulerItem> DiggingLoopGrid;
    internal GameObject go;
    UIGrid Grid;
    GameObject Part_Ruler;
    List<UIMiningRulerItem> rulerList = new List<UIMiningRulerItem>();

    public UIMiningDiggingsView(GameObject go, UIMiningPanel parent)
    {
        this.go = go;
        // The row count comes from the last mining config entry and is stored in the shared data
        // manager for other readers.
        PureSingleton<UIMiningDataMgr>.instance.MaxLine = BaseCfgHelper<MiningCfgHelper, MiningCfg>.instance.GetAllCfg().GetLast().miningNum;
        // One null placeholder per row; the list only tells the loop grid how many rows exist.
        List<object> data = new List<object>(PureSingleton<UIMiningDataMgr>.instance.MaxLine);
        for (int index = 0; index < PureSingleton<UIMiningDataMgr>.instance.MaxLine; index++) {
            data.Add(null);
        }
        DiggingLoopGrid = new LoopGrid<UIMiningRulerItem>(GameObjectUtil.FindChild(go, "Grid")
            , "UI_Mining/PART_Ruler"
            , go.GetComponent<UIScrollView>()
            , parent
            , data);

        DiggingLoopGrid.minItemNum = 4;
        DiggingLoopGrid.SetGridMessage(0f, 68f, 1);
    }

    public void SetOtherActive(GameObject index)
    {
        int curDigLine = rulerList.FindIndex((a) => a.go == index.transform.parent.parent.gameObject);
        for (int i = 0; i < rulerList.Count; i++) {
            rulerList[i].go.SetActive(!(i > curDigLine + 7 || i < curDigLine - 7));
        }
    }

    public void UpdateData(List<MiningElementVo> minevos)
    {
        for (int i = 0; i < minevos.Count; i++) {
            SetData(minevos[i]);
        }
    }

    public void SetData(MiningElementVo data)
    {
        int index = data.index;
        // E.g. with a LineLength of 6, index 14 is row 2, column 2.
        int line = index / PureSingleton<UIMiningDataMgr>.instance.LineLength;
        // Searches only the rows the loop grid has built, so a tile in a row that has scrolled out
        // is not updated here.
        UIMiningRulerItem item = DiggingLoopGrid.itemList.Find((a) => a.index == line);
        if (item != null) {
            item.LineField[index % PureSingleton<UIMiningDataMgr>.instance.LineLength].UpdateData(data);
        }
    }

    /// <summary>
    /// Returns null when the tile's row is not currently built; callers check for this.
    /// </summary>
    public UIMiningFieldItem GetItem(int index)
    {
        var line = GetLine(index);
        if (line == null) {
            return null;
        }
        return line.LineField[index % PureSingleton<UIMiningDataMgr>.instance.LineLength];
    }

    public UIMiningRulerItem GetLine(int index)
    {
        var line = DiggingLoopGrid.itemList.Find((a) => a.index == index / PureSingleton<UIMiningDataMgr>.instance.LineLength);
        return line;
    }

    public void RefreshMining()
    {
        // Makes every built tile re-read its element from the data manager.
        DiggingLoopGrid.itemList.ForEach(a => a.LineField.ForEach((b) => b.UpdateData()));
    }

    public void Dispose()
    {
        if (DiggingLoopGrid != null)
            DiggingLoopGrid.Dispose();
        if (rulerList != null)
            rulerList.ForEach(item => { item.Dispose(); });
    }
}
