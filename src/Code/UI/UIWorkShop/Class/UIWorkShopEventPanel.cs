/*
 * Secondary panel that lists the workshop event records held by the workshop data manager. On show
 * it sets the localized title and loads every record into a looping grid of UIWorkShopEventItem
 * cells. Closing is left to the OnClose delegate, wired to CloseBtn.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIWorkShopEventPanel : UIBasePanel
    {
        public UIEventListener.VoidDelegate OnClose;
        LoopGrid<UIWorkShopEventItem> eventGrid ;
        UILabel name;

        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
            m_PanelProperty.panelType = UIPanelType.Secondary;
        }
        protected override void OnBindPanelElements()
        {
            name = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/TitleName");
            // The cell prefab comes from the UI_Guild folder and the grid rows are filled with
            // workshop records.
            eventGrid = new LoopGrid<UIWorkShopEventItem>(GameObjectUtil.FindChildGO(transform, "Panel/cel"),"UI_Guild/PART_Event", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
            eventGrid.parentPanel = this;
            eventGrid.SetGridMessage(100, 100,1);
        }

        protected override void OnShowPanel()
        {
            name.text = Language.text("UI_WorkShop_Event");
            List<object> voList = new List<object>();
            // The records are copied into an object list in their stored order.
            for (int i = 0; i < PureSingleton<UIWorkShopDataMgr>.instance.recordInfo.recordVos.Count; i++)
            {
                voList.Add( PureSingleton<UIWorkShopDataMgr>.instance.recordInfo.recordVos[i]);
            }
            eventGrid.ResetData(voList);
        }
        protected override void AddDelegate()
        {
            MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "CloseBtn")).onClick = OnClose;
        }
        protected override void OnHidePanel()
        {
            base.OnHidePanel();
        }
    }
