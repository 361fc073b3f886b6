/*
 * Shows the altar list for one element type, with a tab per type, a horizontal scrolling grid of
 * altar items and the owned counts of three stone items. Clicking a tab requests that type's
 * altars. When the reply is stored, RefreshPanel selects the matching tab and redraws the counts,
 * and OnTapChange fills the grid from UIBlessDataMgr.altarListVo.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBlessPanel : UIBasePanel {

    public UIEventListener.VoidDelegate OnClose;

    UIGroup TapBtnGroup;
    private LoopGrid<UIJiTanItem> AltarGrid;

    private UILabel YingLingNum1;
    private UILabel YingLingNum2;
    private UILabel YingLingNum3;

    #region UIPanelBase member
    protected override void InitPanelProperty() {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements() {

        List<GameObject> toggle_goList = new List<GameObject>();
        Transform tap = transform.Find("CenterPart");
        // Tabs are numbered from 1, so the children must be named Tap_Suxing1 to Tap_SuxingN.
        for (int i = 1; i <= tap.childCount; i++) {
            toggle_goList.Add(tap.Find("Tap_Suxing" + i).gameObject);
        }
        TapBtnGroup = new UIGroup(toggle_goList, OnTapChange, OnTapClick);

        AltarGrid = new LoopGrid<UIJiTanItem>(GameObjectUtil.FindChildGO(transform, "BottomPart/Grid"), "UI_TeamCopy/PART_Jitan", 
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "BottomPart"));
        AltarGrid.parentPanel = this;
        AltarGrid.arrangement = Arrangement.Horizontal;
        AltarGrid.SetGridMessage(230f, 200f);

        YingLingNum1 = GameObjectUtil.FindChildComponent<UILabel>(transform, "3ziyuanGrid/YinglingNum1/Label");
        YingLingNum2 = GameObjectUtil.FindChildComponent<UILabel>(transform, "3ziyuanGrid/YinglingNum2/Label");
         YingLingNum3 = GameObjectUtil.FindChildComponent<UILabel>(transform, "3ziyuanGrid/YinglingNum3/Label");
    }

    bool OnTapClick(int index) {
        // Tab index 0 asks for element type 1; RefreshPanel maps back with type - 1.
        UIBlessRequest.GetBlessAltarInfo(index + 1);
        return false;
    }

    /// <summary>
    /// Ignores index and copies the stored list into object form for the grid, so the grid shows
    /// whichever reply was stored last.
    /// </summary>
    void OnTapChange(int index) {
        List<object> list = new List<object>();
        list.Clear();
        for (int i = 0; i < PureSingleton<UIBlessDataMgr>.instance.altarListVo.altarList.Count; i++) {
            list.Add(PureSingleton<UIBlessDataMgr>.instance.altarListVo.altarList[i]);
        }
        AltarGrid.ResetData(list, false);
    }


    internal void RefreshPanel(int type) {
        TapBtnGroup.Change(type - 1);
        ChangeNumLabel();
    }

    protected override void AddDelegate() {
       MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel() {
        // Starts on the first tab each time the panel opens.
        TapBtnGroup.Change(0);
        ChangeNumLabel();
    }

    public void ChangeNumLabel() {
        YingLingNum1.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_1).ToString();
        YingLingNum2.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_2).ToString();
        YingLingNum3.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_3).ToString();
    }

    protected override void OnHidePanel() {
        // Empties the grid when the panel is hidden.
        AltarGrid.ResetData(null, true);
    }
    #endregion
}
