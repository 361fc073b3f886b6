// Stand-in for NGUI's layout and scrolling: UIGrid, UIScrollView, UICenterOnChild, SpringPanel, UIDragDropItem.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Children per row; 0 puts them all on one row.</summary>
    public int maxPerLine;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Lays the active children out in rows of cells, in sibling order, then aligns the block on the pivot.</summary>
    public void Reposition()
    {
        var cells = new List<Transform>();
        foreach (Transform t in transform)
            if (t.gameObject.activeSelf) cells.Add(t);
        int x = 0, y = 0, maxX = 0, maxY = 0;
        foreach (Transform t in cells)
        {
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            maxX = Math.Max(maxX, x);
            maxY = Math.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        Vector2 po = UIWidget.PivotOffset(pivot);
        var shift = new Vector3(po.x * maxX * cellWidth, (po.y - 1f) * maxY * cellHeight, 0f);
        foreach (Transform t in cells) t.localPosition -= shift;
    }
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;
    /// <summary>How far the content is scrolled on each axis: 0 at the left/top, 1 at the right/bottom.</summary>
    Vector2 amount;

    /// <summary>The content is wider than the UI's width.</summary>
    public bool shouldMoveHorizontally
    {
        get
        {
            UIRoot root = GetComponentInParent<UIRoot>();
            return ContentWidth() > (root != null ? root.manualWidth : 0);
        }
    }

    float ContentWidth()
    {
        float min = float.MaxValue, max = float.MinValue;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            if (w.gameObject == gameObject) continue;
            float left = transform.InverseTransformPoint(w.transform.position).x - UIWidget.PivotOffset(w.pivot).x * w.width;
            min = Math.Min(min, left);
            max = Math.Max(max, left + w.width);
        }
        return max > min ? max - min : 0f;
    }

    public Vector2 CurrentPosition() { return amount; }
    public void ResetPositionToTop() { amount = Vector2.zero; }
    public void ResetPositionToRight() { amount = new Vector2(1f, 0f); }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;
    public GameObject centeredObject { get; private set; }

    void OnEnable() { Recenter(); }

    /// <summary>Springs the scroll view (the parent) so that the active child nearest its centre sits on it.</summary>
    void Recenter()
    {
        Transform view = transform.parent;
        if (view == null) return;
        Transform best = null;
        Vector3 bestPos = Vector3.zero;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            Vector3 p = view.InverseTransformPoint(t.position);
            if (best == null || p.sqrMagnitude < bestPos.sqrMagnitude) { best = t; bestPos = p; }
        }
        if (best == null) return;
        centeredObject = best.gameObject;
        SpringPanel.Begin(view.gameObject, view.localPosition - bestPos, 8f).onFinished = onFinished;
    }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    internal OnFinished onFinished;
    Vector3 target;
    float strength = 10f;

    internal static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 after = Vector3.Lerp(transform.localPosition, target, 1f - (float)Math.Exp(-strength * RealTime.deltaTime));
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        if (!enabled && onFinished != null) onFinished();
    }
}

/// <summary>An item that can be dragged and dropped: at the drag's end it is released on the surface under the touch.</summary>
public class UIDragDropItem : MonoBehaviour
{
    protected virtual void OnDragStart() { }
    protected virtual void OnDragEnd() { OnDragDropRelease(UICamera.hoveredObject); }
    protected virtual void OnDragDropRelease(GameObject surface) { }
}
