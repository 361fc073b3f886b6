/*
 * Settings panel with a user tab and a system tab switched by a UIGroup, plus a server clock
 * label. InitData picks the tab and starts a one-second timer that rewrites the clock; the timer
 * is removed on hide or when the label is gone.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// SettingPanel
/// </summary>
public class UISettingPanel : UIBasePanel
{
    //退出游戏
    public UIEventListener.VoidDelegate OnQuit;

    UIGroup SettingGroup;

    internal UISettingUserView userView;

    UISettingSystemView systemView;

    UILabel SystemTimes;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        userView = new UISettingUserView(GameObjectUtil.FindChildGO(transform, "User"));
        systemView = new UISettingSystemView(GameObjectUtil.FindChildGO(transform, "System"));
        SystemTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "CurrentTime");
        List<GameObject> list = new List<GameObject>();
        Transform trans = transform.Find("ToggleButton");
        // One button per child of ToggleButton, named Btn_0, Btn_1 and so on; the index matches
        // UISettingType, so Btn_0 is the user tab.
        for (int i = 0; i < trans.childCount; i++)
        {
            list.Add(GameObjectUtil.FindChildGO(trans, "Btn_" + i));
        }
        SettingGroup = new UIGroup(list, OnSettChange, null);
    }

    public override void InitData(PanelData panelData)
    {
        // A null panelData opens the user tab; otherwise data must be a UISettingType.
        UISettingType type = panelData == null ? UISettingType.user : (UISettingType)panelData.data;
        // Removing the handler first keeps repeated InitData calls from stacking timers; SetTime
        // then runs once so the label is filled before the first 1000 ms tick.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
        SettingGroup.Change((int)type);
        SetTime();
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, SetTime, false);
    }

    void SetTime()
    {
        // If the label was destroyed, the handler unregisters itself.
        if (SystemTimes)
        {
            SystemTimes.text = Language.text("ui_setting_SystemTime", TimerUtils.GetServerTimeString());
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);        
        }
    }

    void OnSettChange(int index)
    {
        UISettingType type = (UISettingType)index;
        // Both views are hidden, then only the chosen one is shown; any other index leaves both
        // hidden.
        userView.HideView();
        systemView.HideView();
        switch (type)
        {
            case UISettingType.user:
                userView.UpdateView();
                break;
            case UISettingType.system:
                systemView.UpdateView();
                break;
            default:
                break;
        }
    }

    protected override void AddDelegate()
    {
        userView.AddDelegate();
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnQuit;
    }

    protected override void OnHidePanel()
    {
        if (userView != null)
        {
            userView.Dispose();
        }
        base.OnHidePanel();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);

    }
}

public enum UISettingType
{
    user,
    system,
}
