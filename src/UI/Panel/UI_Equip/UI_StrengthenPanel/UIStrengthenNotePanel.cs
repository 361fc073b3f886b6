/*---------------------------------------------------------
*===========================================================
 功能描述： 强化装备是否继续
*===========================================================
-----------------------------------------------------------*/
using UnityEngine;
using UIFramework;

/// <summary>
/// Confirmation panel that asks whether to keep strengthening. The Yes and No buttons call OnYes
/// and OnCancel, and the caller's callback arrives as panel data in OnYesCallBack.
/// </summary>
public class UIStrengthenNotePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnYes;
    public UIEventListener.VoidDelegate OnYesCallBack;
    public UIEventListener.VoidDelegate OnCancel;
    /// <summary>
    /// Bound to the SePrompt object, so callers can read its state after the choice.
    /// </summary>
    [HideInInspector]
    public UIToggle Toggle;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Toggle = transform.Find("SePrompt").GetComponent<UIToggle>();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("NoBtn").gameObject).onClick = OnCancel;
        // The delegate values are copied when these listeners are set, so later changes to OnYes
        // or OnCancel do not reach the buttons.
        MyEventListener.Get(transform.Find("YesBtn").gameObject).onClick = OnYes;
    }

    public override void InitData(PanelData panelData)
    {
        // The panel data must be a VoidDelegate; any other type makes this cast throw
        // InvalidCastException.
        OnYesCallBack = (UIEventListener.VoidDelegate)panelData.data;
    }
}
