/*
 * Shows the settings About panel and replays its slide-in tween each time it opens.
 */
using UnityEngine;

	/**
	 * @brief 设置 关于 面板
	 */
public class UISettingAboutPanel : UIFramework.UIBasePanel 
{
    TweenPosition about;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_Event;
         m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        about = GameObjectUtil.FindChildComponent<TweenPosition>(base.transform, "Panel/about");
    }

    protected override void OnShowPanel()
    {
        // Resetting first makes the tween start from its beginning on every show, not from where
        // it last stopped.
        about.ResetToBeginning();
        about.PlayForward();
    }
}
