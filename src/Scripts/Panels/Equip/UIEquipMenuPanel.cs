/*
 * Equipment function menu with forging, strengthening and breakdown buttons. AddDelegate binds
 * each button's click to the matching public delegate. Because the delegate's value is copied at
 * that moment, the owner must set these delegates before binding.
 */
using UIFramework;
using UnityEngine;

/// <summary>
///  点击"装备"按钮之后弹出来的 功能选择界面
/// </summary>
public class UIEquipMenuPanel : UIBasePanel
{
    /// <summary>
    /// 锻造
    /// </summary>
    public UIEventListener.VoidDelegate OnEquipMade;
    /// <summary>
    /// 强化
    /// </summary>
    public UIEventListener.VoidDelegate OnEquipStrengthen;
    /// <summary>
    /// 分解
    /// </summary>
    public UIEventListener.VoidDelegate OnEquipDecompose;

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("FunctionBtn/Guide_Equip_EquipMadeBtn").gameObject).onClick = OnEquipMade;
        MyEventListener.Get(transform.Find("FunctionBtn/Guide_Equip_EquipStrengthenBtn").gameObject).onClick = OnEquipStrengthen;
        MyEventListener.Get(transform.Find("FunctionBtn/Guide_Equip_EquipDecomposeBtn").gameObject).onClick = OnEquipDecompose;
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }
}
