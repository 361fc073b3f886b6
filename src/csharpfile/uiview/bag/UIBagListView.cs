/*
 * Drives the bag's scrolling grid of recycled UIBagItem cells, filling it from owned goods or from
 * item configs. One shared BagItemNture, built in OnBindPanelElements and passed to every cell as
 * its init argument, makes clicks exclusive: the handler clears all cells and the parent's record,
 * then selects the clicked cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIBagListView : UIBagBaseView {

   private BagItemNture nture;
   internal LoopGrid<UIBagItem> bagGrid;
   public UIBagListView(UIBagPanel mParentPanel , GameObject mGo) : base(mParentPanel, mGo) { }

   protected override void OnBindPanelElements() {
      GameObject grid = GameObjectUtil.FindChild(go, "Grid");

      bagGrid = new LoopGrid<UIBagItem>(grid, "UI_Bag/PART_Item", go.GetComponent<UIScrollView>(), null, null);
      // The same nature instance goes to every cell, so its click handler and parent panel are
      // shared by all of them.
      nture = new BagItemNture(
          delegate (UIBagItem g) {
             parentPanel.listView.SetAllNotSelect();
             g.SetSelected(true);
          }, 1, true, true, true, this.parentPanel, false
          );
      bagGrid.SetInitArgs(this.nture);
      bagGrid.SetGridMessage(102, 108, 4);
   }

   public void UpdateList(List<GoodsSVo> mGoodsList) {
      // Wraps each entry in UIBagItemData so that UIBagItem.UpdateItem(object) can dispatch on it.
      List<System.Object> Data = new List<System.Object>();
      mGoodsList.ForEach(a => Data.Add(new UIBagItemData(a)));
      bagGrid.ResetData(Data, true);
   }

   public void UpdateList(List<ItemCfg> mGoodsList, int tipsNum = 0) {
      List<System.Object> Data = new List<System.Object>();
      mGoodsList.ForEach(a => Data.Add(new UIBagItemData(a, false, false)));
      bagGrid.ResetData(Data, true);
   }

   /// <summary>
   /// Returns early when the grid has no item list yet. Otherwise it clears each marker and then
   /// the parent's stored selection, so the next click records a new selection.
   /// </summary>
   public void SetAllNotSelect() {
      if (bagGrid.itemList == null) {
         return;
      }
      for (int i = 0; i < bagGrid.itemList.Count; i++) {
         bagGrid.itemList[i].SetSelected(false);
      }
      parentPanel.Onselect = null;
      parentPanel.OnSelectCfg = null;
   }

   public override void Dispose() {
      base.Dispose();
      if(bagGrid != null)
         bagGrid.Dispose();
   }
}
