/*
 * Secondary panel where the player picks a raw material to start production on a machine. On show
 * it lists the raw materials in the bag in a looping grid. OnItemClick records the chosen base id
 * and marks the matching cell. The production button sends the chosen material and the machine id
 * stored by the machine slot, then hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;
public class UIMyMaterialPanel :BagSelectBase
    {
        public UIEventListener.VoidDelegate OnClose;
        LoopGrid<UIMaterialItem> itemGrid;
        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
            m_PanelProperty.panelType = UIPanelType.Secondary;
        }
        protected override void OnBindPanelElements()
        {
            itemGrid = new LoopGrid<UIMaterialItem>(GameObjectUtil.FindChildGO(transform, "MyMaterialPanel/Grid"),"UI_Workshop/PART_Material", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "MyMaterialPanel"));
            itemGrid.parentPanel = this;
            itemGrid.arrangement = Arrangement.Vertical;
            itemGrid.SetGridMessage(180,210,7);
            var go =  GameObjectUtil.FindChildGO(transform, "Guide_WS_ProductionpBtn");
            MyEventListener.Get(go).onClick =(g) =>
            {
                // An id of 0 means no material is chosen, so the button does nothing.
                if(id != 0)
                {
                    UIWorkShopRequest.Production(id, PureSingleton<UIWorkShopDataMgr>.instance.MachineID);
                    base.Hide();
                }

			};
        }
        /// <summary>
        /// Base id of the selected material; 0 means none, and hiding resets it.
        /// </summary>
        int id;
        /// <summary>
        /// Clears every selection, then marks the cell whose vo.baseId equals itemId; the id must
        /// belong to a listed cell, because Find returns null otherwise.
        /// </summary>
        public void OnItemClick( int itemId)
        {
            itemGrid.itemList.ForEach(a => a.IsSelected = false);
            id = itemId;
            itemGrid.itemList.Find(a => a.vo.baseId ==itemId ).IsSelected = true;
        }
        protected override void OnShowPanel()
        {
            List<object> voList = new List<object>();
            List<GoodsSVo> rawList = PureSingleton<UIBagDataMgr>.instance.GetRawMaterialList();
            for (int i = 0; i < rawList.Count; i++)
            {
                voList.Add(rawList[i]);
            }
            // Items are wrapped as objects because the grid takes a List<object>.
            itemGrid.ResetData(voList);
        }
        protected override void AddDelegate()
        {
            MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "CloseBtn")).onClick = OnClose;
        }
        protected override void OnHidePanel()
        {
            base.OnHidePanel();
            id = 0;
        }
    }
