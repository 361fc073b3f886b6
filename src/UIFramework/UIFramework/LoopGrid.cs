/*
 * Keeps one GridPartItem per data entry in a grid under go and recycles their objects: surplus
 * items are deactivated into a free list and reused before new ones are instantiated.
 * SetGridMessage and ResetData both end in Refresh, which resizes itemList, positions each item by
 * its index and pushes its data. Cell size starts at zero, so positions only spread out after
 * SetGridMessage. Scrolling moves the scroll view's transform relative to where it sat at
 * construction.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public enum Arrangement
{
    Horizontal,
    Vertical,
}

/// <summary>
/// 列表：每条数据一项，项的物体重复使用；Vertical 每行 perLine 个向下排，Horizontal 每列 perLine 个向右排
/// </summary>
public class LoopGrid<T> where T : GridPartItem, new()
{
    public GameObject go;

    /// <summary>
    /// 正在显示的项，按数据下标排列
    /// </summary>
    public List<T> itemList = new List<T>();

    public UIBasePanel parentPanel;

    public Arrangement arrangement = Arrangement.Vertical;

    public int minItemNum;

    private readonly List<T> freeItems = new List<T>();

    private readonly string partPrefabPath;

    private GameObject partPrefab;

    private readonly UIScrollView scrollView;

    /// <summary>
    /// Captured once in the constructor as the zero-scroll reference for GotoIndex. It stays at its
    /// default when no scroll view is given.
    /// </summary>
    private readonly Vector3 scrollStart;

    private List<object> datas;

    private object[] initArgs = new object[0];

    private float cellWidth;

    private float cellHeight;

    private int perLine = 1;

    public LoopGrid(GameObject grid, string partPrefabPath, UIScrollView sv, UIBasePanel parent = null, List<object> datas = null)
    {
        go = grid;
        this.partPrefabPath = partPrefabPath;
        scrollView = sv;
        if (sv != null)
            scrollStart = sv.transform.localPosition;
        parentPanel = parent;
        this.datas = datas;
    }

    public void SetInitArgs(params object[] args)
    {
        initArgs = args;
    }

    public void SetGridMessage(float cellWidth, float cellHeight, int perLine = 1)
    {
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        // perLine below one is raised to one, so later divisions by perLine cannot divide by zero.
        this.perLine = Mathf.Max(1, perLine);
        Refresh();
    }

    public void ResetData(List<object> datas, bool resetToTop = false)
    {
        this.datas = datas;
        Refresh();
        if (resetToTop)
            GotoIndex(0);
    }

    public void ChangeItemData(object data, int index)
    {
        // Throws if no data list is set or index is out of range. An item is only redrawn if one
        // currently holds that index.
        datas[index] = data;
        T item = itemList.Find(a => a.index == index);
        if (item != null)
            item.UpdateItem(data);
    }

    public void ForeachItem(Action<T> action)
    {
        itemList.ForEach(action);
    }

    /// <summary>
    /// 滚动到第 index 项所在的行（列）
    /// </summary>
    public void GotoIndex(int index)
    {
        if (scrollView == null)
            return;
        int line = index / perLine;
        Vector3 offset = arrangement == Arrangement.Vertical ? new Vector3(0f, line * cellHeight, 0f) : new Vector3(-line * cellWidth, 0f, 0f);
        scrollView.transform.localPosition = scrollStart + offset;
    }

    /// <summary>
    /// 当前看得到的第一项的下标
    /// </summary>
    public int CheckNowIndex()
    {
        // itemList is in index order, so the first visible item has the lowest visible index; with
        // none visible the result is 0.
        T item = itemList.Find(a => a.IsVisible);
        return item == null ? 0 : item.index;
    }

    public void Dispose()
    {
        itemList.ForEach(DisposeItem);
        freeItems.ForEach(DisposeItem);
    }

    private static void DisposeItem(T item)
    {
        IDispose dispose = item as IDispose;
        if (dispose != null)
            dispose.Dispose();
    }

    private void Refresh()
    {
        int count = datas == null ? 0 : datas.Count;
        // Items are parked from the end, so the ones that remain keep their indices.
        while (itemList.Count > count)
        {
            T item = itemList[itemList.Count - 1];
            itemList.RemoveAt(itemList.Count - 1);
            item.go.SetActive(false);
            freeItems.Add(item);
        }
        while (itemList.Count < count)
        {
            // Parked items are reused before new ones are created, so the object count stays at
            // the largest count ever shown.
            itemList.Add(freeItems.Count > 0 ? TakeFreeItem() : CreateItem());
        }
        for (int i = 0; i < count; i++)
        {
            T item = itemList[i];
            item.index = i;
            item.go.SetActive(true);
            int line = i / perLine;
            int slot = i % perLine;
            item.go.transform.localPosition = arrangement == Arrangement.Vertical
                ? new Vector3(slot * cellWidth, -line * cellHeight, 0f)
                : new Vector3(line * cellWidth, -slot * cellHeight, 0f);
            item.UpdateItem(datas[i]);
        }
    }

    private T TakeFreeItem()
    {
        T item = freeItems[freeItems.Count - 1];
        freeItems.RemoveAt(freeItems.Count - 1);
        return item;
    }

    private T CreateItem()
    {
        // The prefab is loaded when the first item has to be created, and is kept after that.
        if (partPrefab == null)
            partPrefab = AssetMgr.LoadUIPrefab(partPrefabPath);
        T item = new T();
        // AddChild zeroes the local position, which Refresh then replaces with the cell position.
        item.OnBindItemElements(GameObjectUtil.AddChild(go, partPrefab), parentPanel, initArgs);
        return item;
    }
}
