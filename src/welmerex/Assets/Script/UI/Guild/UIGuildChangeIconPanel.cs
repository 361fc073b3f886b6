/*
 * Lets the player pick a guild icon from a fixed grid. Each child of Panel/Grid becomes a
 * UIGuildIconItem whose sprite is taken from UIGuildUtil.AllIcons at the same index. InitData
 * either preselects the first icon with no cost shown, or preselects the icon named in the passed
 * data and shows the cost if that data requires it. The close and change actions come from
 * delegates assigned before AddDelegate runs.
 */
using System;
using System.Collections.Generic;

public class UIGuildChangeIconPanel : UIFramework.UIBasePanel
{
    List<UIGuildIconItem> IconList = new List<UIGuildIconItem>();
    public UIEventListener.VoidDelegate OnChange;
    public UIEventListener.VoidDelegate OnClose;

    UIGuildIconItem onSelectItem;
    internal UIGuildIconItem OnSelectItem
    {
        get { return onSelectItem; }
        // Only clears isSelected on the item held before; it does not set the flag on the new
        // value.
        set
        {
            if (onSelectItem != null)
            {
                onSelectItem.isSelected = false;
            }
            onSelectItem = value;
        }
    }

    UnityEngine.GameObject Cost;
    UILabel CostNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        var MidPart = transform.Find("Panel/Grid");
        var childCount = MidPart.childCount;
        for (int i = 0; i < childCount; i++)
        {
            IconList.Add(new UIGuildIconItem(GameObjectUtil.FindChildGO(MidPart, "GuildIcon" + i), this));
            // The grid child order decides which icon each slot shows; slot i gets AllIcons[i].
            IconList[i].Icon.spriteName = UIGuildUtil.AllIcons[i];
        }

        Cost = GameObjectUtil.FindChildGO(transform, "Cost");
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Cost/Label");

        CostNum.text = WorldRule.guild_ChangeIcon_Cost.ToString();

    }

    /// <summary>
    /// Backed by whether the cost object is active, so reading it reports exactly what the player
    /// sees.
    /// </summary>
    internal bool IsNeedMoney
    {
        get
        {
            return Cost.activeSelf;
        }

        set
        {
            Cost.SetActive(value);
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        var data = panelData == null ? null : (UIGuildChangeIconData)panelData.data;
        if (data == null)
        {
            IsNeedMoney = false;
            IconList[0].isSelected = true;
        }
        else
        {
            IsNeedMoney = data.isNeedMoney;
            // The icon is matched by exact sprite name against the name passed in.
            IconList.Find(a => a.Icon.spriteName.CompareTo(data.iconName) == 0).isSelected = true;
        }
    }
}
