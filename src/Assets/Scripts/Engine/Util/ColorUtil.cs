using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 置灰：控件颜色换成其灰度（记下原色），Colour时恢复原色
/// </summary>
public static class ColorUtil
{
    static readonly Dictionary<UIWidget, Color> originalColors = new Dictionary<UIWidget, Color>();

    /// <summary>
    /// 置灰go下所有控件；disable为true时同时关闭碰撞体，不再响应点击
    /// </summary>
    public static void Gray(GameObject go, bool disable = true)
    {
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
        {
            SetGray(widget, true);
        }
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null && disable)
        {
            box.enabled = false;
        }
    }

    public static void Colour(GameObject go)
    {
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
        {
            SetGray(widget, false);
        }
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }
    }

    public static void SetGray(UIWidget widget, bool gray)
    {
        Color color;
        bool isGray = originalColors.TryGetValue(widget, out color);
        if (gray && !isGray)
        {
            originalColors[widget] = widget.color;
            float g = widget.color.r * 0.299f + widget.color.g * 0.587f + widget.color.b * 0.114f;
            widget.color = new Color(g, g, g, widget.color.a);
        }
        else if (!gray && isGray)
        {
            originalColors.Remove(widget);
            widget.color = color;
        }
    }

    public static Color GetColor(int r, int g, int b)
    {
        return new Color(r / 255f, g / 255f, b / 255f);
    }
}
