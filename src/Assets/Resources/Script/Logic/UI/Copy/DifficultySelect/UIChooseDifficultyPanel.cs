/*
 * Difficulty chooser for one activity dungeon type. InitData takes the FubenTypeCfg passed in
 * PanelData. OnShowPanel fills a fixed pool of child items, bound once at startup, with the
 * FubenCfg rows for that type's id. Pool items past the row count are hidden, and rows past the
 * pool size get no item. The close button calls OnClose, which the logic class sets.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIChooseDifficultyPanel : UIBasePanel {

    public UIEventListener.VoidDelegate OnClose;

    internal FubenTypeCfg CurrentFuben;
    List<UIDifficultyItem> diffList = new List<UIDifficultyItem>();
    UIGrid grid;

    public UIChooseDifficultyPanel()
    {
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Transform tf = transform.Find("Panel/Grid");
        grid = tf.GetComponent<UIGrid>();
        for (int i = 0; i < tf.childCount; i++)
        {
            // The grid's children must be named PART_DifficultySelect0 up to childCount - 1.
            diffList.Add(new UIDifficultyItem(GameObjectUtil.FindChildGO(tf, "PART_DifficultySelect" + i)));
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // A payload that is not a FubenTypeCfg leaves CurrentFuben null, and OnShowPanel then logs
        // and shows nothing.
        CurrentFuben = panelData.data as FubenTypeCfg;
    }

    protected override void OnShowPanel()
    {
        if (CurrentFuben == null)
        {
            OutLog.Log(new object[]{"chooseDifficulty init fail, data is null."});
            return;
        }
        List<FubenCfg> list = FubenCfgHelper.instance.GetCfgByType(CurrentFuben.id);
        for (int i = 0; i < diffList.Count; i++)
        {
            diffList[i].go.SetActive(i < list.Count);
            if (i < list.Count)
                diffList[i].UpdateItem(list[i]);
        }
        // Asks the grid to lay out again after the items' visibility changed.
        grid.repositionNow = true;
    }
}
