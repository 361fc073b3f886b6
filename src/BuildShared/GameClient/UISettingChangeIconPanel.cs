/*
 * Shows a secondary panel that lists either selectable head icons or title frames, chosen by a
 * bool passed in through InitData. On each show the panel grows its pooled item lists from lazily
 * loaded prefabs until they match the config count, fills the items it needs and hides the rest,
 * then asks the grid to lay them out again. Items and panel share selection state: an item marking
 * itself selected goes through the panel's IconOnSelect or TitleOnSelect setter, which unmarks the
 * previous item, so clicks leave at most one marker of each kind on. On hide the selected icon's
 * texture is cleared and unused assets are unloaded.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UISettingChangeIconPanel :UIBasePanel
{
    public UIEventListener.VoidDelegate OnChange;
    
    //关闭
    public UIEventListener.VoidDelegate OnClose;

    GameObject PART_PlayerIcon;

    GameObject PART_PlayerTitleBox;

    UILabel TitleName;

    UIGrid grid;

    UIScrollView sView;

    GameObject CostCoin;

    /// <summary>
    /// Set from the panel data on each InitData; true lists head icons, false lists titles.
    /// </summary>
    internal bool isChangeHead;

    List<UISettingIconItem> IconList = new List<UISettingIconItem>();

    List<UISettingTitleItem> titleList = new List<UISettingTitleItem>();

    UISettingIconItem iconOnSelect;

    /// <summary>
    /// Clears the old item's marker before storing the new one; an item's IsSelected setter calls
    /// this before turning its own marker on, so reselecting the same item hides its marker and
    /// then shows it again.
    /// </summary>
    internal UISettingIconItem IconOnSelect
    {
        get { return iconOnSelect; }
        set 
        {
            if (iconOnSelect != null)
            {
                iconOnSelect.IsSelected = false; 
            }
            iconOnSelect = value;
        }
    }

    UISettingTitleItem titleOnSelect;

    internal UISettingTitleItem TitleOnSelect
    {
        get { return titleOnSelect; }
        set 
        {
            if (titleOnSelect != null)
            {
                titleOnSelect.IsSelected = false;
            }
            titleOnSelect = value;
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        TitleName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/TitleName");
        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Panel/Grid");
        sView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel");

        CostCoin = GameObjectUtil.FindChildGO(transform, "CostCoin");
    }

    protected override void AddDelegate()
    {
        // The current values of OnChange and OnClose are copied into the listeners, so assigning
        // those fields after this runs does not change what the buttons call.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    /// <summary>
    /// panelData.data must hold a boxed bool; a null or other type makes the cast throw.
    /// </summary>
    public override void InitData(PanelData panelData)
    {
        //data 是否是换头像
        isChangeHead = (bool)panelData.data;
    }

    protected override void OnShowPanel()
    {
        List<HeadIconCfg> icons = isChangeHead ? BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>.instance.GetAllCfg() : new List<HeadIconCfg>();
        List<TitleIconCfg> titles = isChangeHead ? new List<TitleIconCfg>() : BaseCfgHelper<TitleIconCfgHelper, TitleIconCfg>.instance.GetAllCfg();
        // Only grows the pools: with 3 items already built and 5 configs, two more are created,
        // and surplus items are never destroyed.
        for (int i = IconList.Count; i < icons.Count; i++)
        {
            CreateIcon();
        }
        for (int i = titleList.Count; i < titles.Count; i++)
        {
            CreateTitle();
        }
        // Each pooled item either gets config i or is hidden; with 5 icons built and 3 configs,
        // items 3 and 4 are deactivated, and in title mode every icon item is hidden because icons
        // is empty.
        for (int i = 0; i < IconList.Count; i++)
        {
            if (i < icons.Count) IconList[i].UpdateItem(icons[i]);
            else IconList[i].go.SetActive(false);
        }
        for (int i = 0; i < titleList.Count; i++)
        {
            if (i < titles.Count) titleList[i].UpdateItem(titles[i]);
            else titleList[i].go.SetActive(false);
        }
        // A relayout is needed because items were added or toggled.
        grid.repositionNow = true;
    }

    void CreateTitle()
    {
        // Loads the prefab once and keeps it for later items.
        if (PART_PlayerTitleBox == null)
        {
            PART_PlayerTitleBox = AssetMgr.LoadUIPrefab("UI_VIPandSetting/PART_PlayerTitleBox");
        }
        GameObject go = GameObjectUtil.AddChild(grid.gameObject, PART_PlayerTitleBox);
        titleList.Add(new UISettingTitleItem(go, this));
    }

    void CreateIcon()
    {
        if (PART_PlayerIcon == null)
        {
            PART_PlayerIcon = AssetMgr.LoadUIPrefab("UI_VIPandSetting/PART_PlayerIcon");
        }
        GameObject go = GameObjectUtil.AddChild(grid.gameObject, PART_PlayerIcon);
        IconList.Add(new UISettingIconItem(go, this));
    }

    protected override void OnHidePanel()
    {
        // Only the currently selected icon item drops its texture here; clearing it before
        // UnloadUnusedAssets lets that texture count as unused if nothing else references it.
        if (iconOnSelect != null)
        {
            iconOnSelect.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}

public class UISettingIconItem :IDispose
{
    private UISettingChangeIconPanel parentPanel;

    internal GameObject go;

    internal HeadIconCfg CurCfg;

    UITexture IconTexture;

    GameObject select;

    internal bool IsSelected
    {
        // Selection state lives in the active flag of the "select" child object, not in a field.
        get { return select.activeSelf; }
        set 
        {
            if (value) { parentPanel.IconOnSelect = this; }
            select.SetActive(value);
        }
    }

    public UISettingIconItem(GameObject go, UISettingChangeIconPanel parent)
    {
        this.go = go;
        parentPanel = parent;
        IconTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "IconTexture");
        select = GameObjectUtil.FindChild(go, "select");
        // A click always selects; unlike titles, clicking an icon that is already selected does
        // not clear it.
        MyEventListener.Get(go).onClick = delegate { IsSelected = true; };
    }

    public void UpdateItem(HeadIconCfg cfg)
    {
        go.SetActive(true);
        CurCfg = cfg;
        IconTexture.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        // Marked when the player's current icon string equals this config's icon; a false result
        // hides only this marker and leaves the panel's IconOnSelect as it is.
        IsSelected = PlayerData.playerVo.icon.CompareTo(cfg.icon) == 0;
    }

    /// <summary>
    /// 释放贴图资源
    /// </summary>
    public void Dispose()
    {
        // Unity's bool conversion is false for a destroyed component, so a torn-down item is
        // skipped.
        if (IconTexture)
        {
            IconTexture.mainTexture = null;
        }
    }
}
