/*
 * Secondary rename panel: it binds the name input, its label and the diamond cost label, hooks the
 * change and close buttons to the public delegates, and on each show writes the current player
 * name and the rename cost from WorldRule.player_change_name.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 改名界面
/// </summary>
public class UISettingChangeNamePanel : UIBasePanel
{
    //修改姓名
    public UIEventListener.VoidDelegate OnChange;

    //关闭
    public UIEventListener.VoidDelegate OnClose;

    internal UIInput Input;

    UILabel PlayerName;

    UILabel CostDia;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Input = GameObjectUtil.FindChildComponent<UIInput>(transform, "Input");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Input/Label");
        CostDia = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostDiamonds/Sprite/Label");
    }

    /// <summary>
    /// The delegates' current values are copied, so they must be assigned before this runs.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        PlayerName.text = PlayerData.playerVo.name;
        CostDia.text = WorldRule.player_change_name.ToString(); 
    }
}
