/*
 * Top-level bag screen with two modes. Storage mode shows a tabbed list of owned goods with a
 * details pane. Synthesis mode shows synthesizable configs with a recipe pane. The Toggle3 unit
 * switches mode and four tab buttons choose the goods type. After each list rebuild, the first
 * cell is selected one frame later through TimerManager. OnShowPanel refreshes the data and
 * OnHidePanel disposes the list and synthesis views.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIBagPanel : BagSelectBase {

   #region 界面GameObject  引用

   public UIGroupUnit.GroupUnitSelect OnSynthesis;

   private UIGroup typeGroup;
   private UIGroupUnit SynthesisUnit;
   GameObject StorageTab;
   [HideInInspector]
   public GameObject Content;
   GameObject BagMark;
   GameObject BtnSynthesis;
   #endregion

   #region  子.物体视图

   public UIItemSynthesisPanel synthesisView { get; private set; }     //背包 合成界面
   public UIItemStorageView storageView { get; private set; }          //背包 仓库界面
   public UIBagListView listView { get; private set; }

   #endregion

   #region 界面基础方法

   protected override void OnBindPanelElements() {
      listView = new UIBagListView(this, transform.Find("Content/PropsList/DragPanel").gameObject);
      synthesisView = new UIItemSynthesisPanel(this, transform.Find("ItemSynthesisPanel").gameObject);
      storageView = new UIItemStorageView(this, transform.Find("ItemStoragePanel").gameObject);
      Content = transform.Find("Content").gameObject;
      StorageTab = transform.Find("Content/ThreePanels/StorageTab").gameObject;
      BtnSynthesis = GameObjectUtil.FindChildGO(transform, "Content/Toggle3");
      BagMark = GameObjectUtil.FindChildGO(transform, "Content/Toggle3/SpriteMark");

      List<GameObject> typeList = new List<GameObject>();
      // Tabs Btn_0 to Btn_3 are indexed 0 to 3. GotoTypeTable casts an EUIGoodsType to an index,
      // so the enum values must match these positions.
      for (int i = 0; i < 4; i++) {
         typeList.Add(transform.Find("Content/ThreePanels/StorageTab/Btn_" + i).gameObject);
      }
      typeGroup = new UIGroup(typeList, OnTypedGroupChange);
      // In synthesis mode the type tabs are hidden. The list is rebuilt, cleared, and then its
      // first cell is selected.
      SynthesisUnit = new UIGroupUnit(transform.Find("Content/Toggle3").gameObject, (bool value) => {
         SetStorageTabActive(!value);
         RefreshData();
         listView.SetAllNotSelect();
         TimerManager.instance.DoFrameOnce(1, () => {
            // Indexes the first cell directly, so it needs at least one cell to exist.
            listView.bagGrid.itemList[0].IsSelected = true;
         });
      });
      this.GotoTypeTable(EUIGoodsType.Props);

   }

   protected override void InitPanelProperty() {
      m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
      m_PanelProperty.panelType = UIPanelType.First;
   }

   public void RefreshData() {
      if (SynthesisUnit && SynthesisUnit.selected) {
         // Copies the config helper's list before handing it to the grid.
         List<ItemCfg> synthesisList = new List<ItemCfg>(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.SynItemsList);
         storageView.HideView();
         synthesisView.ShowView();
         listView.UpdateList(synthesisList, 0);
      }
      else {
         storageView.ShowView();
         synthesisView.HideView();
         // Re-applies the current tab value, rebuilding the goods list for that tab.
         typeGroup.Change(typeGroup.value);
      }

      PureSingleton<RedPointManager>.instance.CheckBag();
   }

   private void OnTypedGroupChange(int index) {
      // Reads typeGroup.value rather than the index parameter.
      List<GoodsSVo> list = UIBagDataMgr.instance.GetListByType((EUIGoodsType)typeGroup.value);
      listView.UpdateList(list);
      if (list.Count == 0) {
         // With nothing to show, the details pane is hidden through UpdateData(null).
         storageView.UpdateData(null);
      }
      else {
         TimerManager.instance.DoFrameOnce(1, () => {
            listView.bagGrid.itemList[0].IsSelected = true;
         });
      }
      // The clear runs now, and the deferred selection of cell 0 runs a frame later, so the first
      // cell ends up selected.
      listView.SetAllNotSelect();
      listView.go.GetComponent<UIScrollView>().ResetPositionToTop();
   }
   //只是用来切换走Tab界面K
   // 在不需要走顶部数次数据更新的时候用这个APi
   private void GotoTypeTable(EUIGoodsType euiGoodsType) {
      typeGroup.Change((int)euiGoodsType);
   }

   public override void InitData(PanelData panelData) {
      // panelData.data must be a bool when present. true opens the panel in synthesis mode.
      bool data = panelData == null ? false : (bool)panelData.data;
      SynthesisUnit.selected = data;
   }

   public void SetStorageTabActive(bool value) {
      StorageTab.SetActive(value);
   }

   public void UpdateStorageView(GoodsSVo vo) {
      if (synthesisView != null) {
         synthesisView.HideView();
      }
      storageView.UpdateData(vo);
   }

   public void UpdateSynthesisView(ItemCfg cfg) {
      if (storageView != null) {
         storageView.HideView();
      }
      synthesisView.UpdateData(cfg);

   }

   protected override void OnShowPanel() {
      // The synthesis toggle is visible only while the Bag_Compose module reports OpenFlag.Open.
      BtnSynthesis.SetActive(BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag_Compose, false) == OpenFlag.Open);
      RefreshData();
   }

   public void SetMark(bool status) {
      BagMark.SetActive(status);
   }

   protected override void OnHidePanel() {
      if (listView != null) {
         listView.Dispose();
      }
      if (synthesisView != null) {
         synthesisView.Dispose();
      }
      base.OnHidePanel();
      // Runs after the views have released their textures, so those icons can be unloaded.
      Resources.UnloadUnusedAssets();
   }
   #endregion

}
