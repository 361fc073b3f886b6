/*
 * Secondary panel showing the workshop rules, whose only behaviour is wiring ClosedBtn to the
 * OnClose delegate.
 */
using UnityEngine;
using UIFramework;

public class UIWorkShopRulePanel : UIBasePanel
    {
        public UIEventListener.VoidDelegate OnClose;

        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
            m_PanelProperty.panelType = UIPanelType.Secondary;
        }
        protected override void OnBindPanelElements()
        {
        }

        protected override void AddDelegate()
        {
            // The close button object is named ClosedBtn here, unlike CloseBtn in the other
            // panels.
            MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        }
        protected override void OnShowPanel()
        {
        }
        protected override void OnHidePanel()
        {
            
        }
    }
