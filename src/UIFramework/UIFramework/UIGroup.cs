/*
 * Two selection helpers that share ShowSelected, which flips a button's Selected and Normal
 * children. UIGroup keeps one selected index among its buttons, and UIGroupUnit is a standalone
 * on/off switch. Both set onClick through MyEventListener.Get, replacing any click handler already
 * on those objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单选组（页签）：点击一项，onClick 允许时切换到该项并回调 onChange
/// </summary>
public class UIGroup
{
    public List<GameObject> groups;

    private readonly Action<int> onChange;

    private readonly Func<int, bool> onClick;

    /// <summary>
    /// Nothing is marked at construction, and value stays 0 until Change runs.
    /// </summary>
    public int value { get; private set; }

    public UIGroup(List<GameObject> groups, Action<int> onChange = null, Func<int, bool> onClick = null)
    {
        this.groups = groups;
        this.onChange = onChange;
        this.onClick = onClick;
        for (int i = 0; i < groups.Count; i++)
        {
            // Copying i gives each closure its own index instead of the loop's final value.
            int index = i;
            MyEventListener.Get(groups[i]).onClick = go =>
            {
                // onClick can block the switch. Clicking the item that is already selected still
                // runs Change, so onChange fires again.
                if (this.onClick == null || this.onClick(index))
                    Change(index);
            };
        }
    }

    public void Change(int index)
    {
        value = index;
        for (int i = 0; i < groups.Count; i++)
        {
            UIGroupUnit.ShowSelected(groups[i], i == index);
        }
        if (onChange != null)
            onChange(index);
    }
}

/// <summary>
/// 单个开关：点击切换选中状态并回调
/// </summary>
public class UIGroupUnit
{
    public delegate void GroupUnitSelect(bool value);

    private readonly GameObject go;

    private bool isSelected;

    public UIGroupUnit(GameObject go, GroupUnitSelect onSelect)
    {
        this.go = go;
        // Draws the unselected state through the property setter.
        selected = false;
        MyEventListener.Get(go).onClick = g =>
        {
            selected = !selected;
            if (onSelect != null)
                onSelect(selected);
        };
    }

    public bool selected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            ShowSelected(go, value);
        }
    }

    /// <summary>
    /// 选中显示 Selected 子节点，否则显示 Normal 子节点
    /// </summary>
    internal static void ShowSelected(GameObject go, bool selected)
    {
        GameObjectUtil.SetActive(go.FindChild("Selected"), selected);
        GameObjectUtil.SetActive(go.FindChild("Normal"), !selected);
    }

    public static implicit operator bool(UIGroupUnit unit)
    {
        // The cast to object compares references only, so any non-null instance converts to true.
        return (object)unit != null;
    }
}
