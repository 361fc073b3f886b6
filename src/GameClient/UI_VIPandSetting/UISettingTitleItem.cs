/*
 * One title frame entry in the change panel's grid, showing a frame texture and name and tracking
 * selection through its "select" child and the panel's TitleOnSelect.
 */
using System;
using UIFramework;
using UnityEngine;

public class UISettingTitleItem
{
    private UISettingChangeIconPanel parentPanel;

    internal GameObject go;

    internal TitleIconCfg CurCfg;

    UITexture BoxIcon;

    UILabel iconName;

    GameObject select;

    internal bool IsSelected
    {
        get { return select.activeSelf; }
        set 
        {
            if (value) { parentPanel.TitleOnSelect = this; }
            select.SetActive(value);
        }
    }

    public UISettingTitleItem(GameObject go, UISettingChangeIconPanel parent)
    {
        this.go = go;
        parentPanel = parent;
        BoxIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "BoxIcon");
        iconName = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        select = GameObjectUtil.FindChild(go, "select");
        MyEventListener.Get(go).onClick = delegate
            {
                // Clicking a selected title clears the panel's selection, whose setter hides this
                // marker, so a title can be deselected to none.
                if (IsSelected)
                {
                    parentPanel.TitleOnSelect = null;
                }
                else
                {
                    IsSelected = true;
                }
            };
    }

    public void UpdateItem(TitleIconCfg cfg)
    {
        go.SetActive(true);
        CurCfg = cfg;
        BoxIcon.mainTexture = AssetMgr.LoadTexture(cfg.icon);
        iconName.text = cfg.name;
        // An empty player title means no entry is marked; otherwise the stored title is compared
        // against the config's icon name.
        if (string.IsNullOrEmpty(PlayerData.playerVo.title))
        {
            IsSelected = false;
        }
        else
        {
            IsSelected = PlayerData.playerVo.title.CompareTo(cfg.icon) == 0;
        }
    }
}
