/*
 * Base for one reusable LoopGrid cell. LoopGrid binds it once to an instantiated prefab, then sets
 * index and calls UpdateItem with that index's data on each refresh.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// LoopGrid 中的一项：绑定预制件上的元素，按数据刷新
/// </summary>
public abstract class GridPartItem
{
    public GameObject go;

    /// <summary>
    /// 判断是否在可视区域内的控件
    /// </summary>
    public UIWidget widget;

    /// <summary>
    /// 对应的数据下标
    /// </summary>
    public int index;

    public UIBasePanel parentPanel;

    public virtual void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        this.go = go;
        parentPanel = parent;
    }

    public abstract void UpdateItem(object itemData);

    protected virtual bool GetVisible()
    {
        // Without a widget, visibility falls back to whether the object is active in the
        // hierarchy.
        return widget == null ? go.activeInHierarchy : widget.isVisible;
    }

    internal bool IsVisible
    {
        get { return GetVisible(); }
    }
}
