/*
 * Shows the activity dungeon page for one dungeon type. InitData stores the type from the panel
 * data. Each show reads that type's config rows, fills one pooled item per row in a grid, and sets
 * the remaining-attempt text and the title. Items are made on demand from a prefab loaded once,
 * and surplus items are hidden rather than destroyed. ShowYulan toggles a drop preview that lists
 * a config's rewards in fixed slots taken from the scene.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICopyActivityPanel : UIBasePanel
{
    /// <summary>
    /// Anchor offset used when three or more entries are shown, so the row starts at the left
    /// instead of staying centered.
    /// </summary>
    private static readonly Vector3 AnchorLeft = new Vector3(-286, 0, 0);

    public UIEventListener.VoidDelegate OnAdd;

    private List<UICopyActivityItem> itemList = new List<UICopyActivityItem>();
    internal FubenType CurrentType;

    private UILabel LestTimes;
    private GameObject AddTimes;
    private UILabel Title;
    private Transform Anchor;
    private UIGrid grid;
    private GameObject PART_CopyActivity;

    private GameObject diaoluoyulan;
    private UIGrid YL_Grid;
    private UILabel YL_Title;
    private List<UIBagItem> YL_ItemList = new List<UIBagItem>();
    
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        LestTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "LestTimes");
        AddTimes = GameObjectUtil.FindChildGO(transform, "LestTimes/AddTimes");
        Anchor = transform.Find("Panel/Anchor");
        grid = GameObjectUtil.FindChildComponent<UIGrid>(Anchor, "Grid");

        diaoluoyulan = GameObjectUtil.FindChildGO(transform, "diaoluoyulan");
        YL_Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "diaoluoyulan/di3/Title/Label");
        Transform YL_GridTf = transform.Find("diaoluoyulan/Grid");
        YL_Grid = YL_GridTf.GetComponent<UIGrid>();
        // One preview slot per child of the grid, found by the names PART_Item0, PART_Item1 and so
        // on; the child count caps how many rewards the preview can show.
        for (int i = 0; i < YL_GridTf.childCount; i++) {
            YL_ItemList.Add(new UIBagItem(GameObjectUtil.FindChildGO(YL_GridTf, "PART_Item" + i)));
        }
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "bj/Title/Label");
    }

    protected override void AddDelegate()
    {
        // The listener receives OnAdd's value at this moment, so OnAdd must already be assigned; a
        // later assignment to OnAdd is not seen by the button.
        MyEventListener.Get(AddTimes).onClick = OnAdd;
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must hold a boxed FubenType, or the cast throws.
        CurrentType = (FubenType)panelData.data;
    }

    protected override void OnShowPanel()
    {
        var cfg = FubenTypeCfgHelper.instance.GetCfgByType(CurrentType);
        // Example: 3 config rows shift the anchor left with a left pivot; 2 rows keep it centered.
        if (cfg.Count > 2) {
            Anchor.localPosition = AnchorLeft;
            grid.pivot = UIWidget.Pivot.Left;
        }
        else {
            Anchor.localPosition = Vector3.zero;
            grid.pivot = UIWidget.Pivot.Center;
        }
        // With no rows, the enum name serves as title and counts and items are left untouched.
        if (cfg.Count == 0) {
            Title.text = CurrentType.ToString();
            return;
        }
        RefreshCount();
        UpdateActivityItem(cfg);
        Title.text = cfg[0].BigTypeName;
    }

    private void UpdateActivityItem(List<FubenTypeCfg> allCfg)
    {
        // Grows the pool to match the rows; 2 pooled items and 5 rows create 3 more.
        for (int i = itemList.Count; i < allCfg.Count; i++) {
            CreateActivityItem();
        }
        for (int i = 0; i < allCfg.Count; i++) {
            itemList[i].UpdateItem(allCfg[i]);
        }
        // Hides leftovers; 5 pooled items and 3 rows hide items 3 and 4.
        for (int i = allCfg.Count; i < itemList.Count; i++) {
            itemList[i].go.SetActive(false);
        }
        // Asks the UIGrid to lay out its children again on its next update.
        grid.repositionNow = true;
    }

    private void CreateActivityItem()
    {
        // The prefab is loaded on the first creation only and reused afterwards.
        if (PART_CopyActivity == null) {
            PART_CopyActivity = AssetMgr.LoadUIPrefab("UI_CopyActivity/PART_CopyActivity");
        }
        GameObject go = GameObjectUtil.AddChild(grid.gameObject, PART_CopyActivity);
        itemList.Add(new UICopyActivityItem(go));
    }

    internal void ShowYulan(FubenTypeCfg cfg, bool isShow)
    {
        diaoluoyulan.SetActive(isShow);
        if (isShow) {
            YL_Title.text = cfg.FubenName;
            for (int i = 0; i < YL_ItemList.Count; i++) {
                // Slot i shows only if the reward list has an entry i; 3 rewards and 5 slots hide
                // slots 3 and 4, and rewards beyond the slot count are not shown.
                bool hasItem = cfg.Reward.Count > i;
                YL_ItemList[i].go.SetActive(hasItem);
                if (hasItem) {
                    YL_ItemList[i].UpdateItem(cfg.Reward[i]);
                }
            }
        }
    }

    internal void RefreshCount()
    {
        // Counts are kept per type at the type's value minus one; a type with value 2 reads
        // element 1.
        int var = PureSingleton<UICopyActivityDataMgr>.instance.info.currRestCounts[(int)CurrentType - 1];
        LestTimes.text = Language.text("ui_copyActivity_lest", var);
        // The add-attempts button appears only once no attempts remain.
        AddTimes.SetActive(var <= 0);
    }

}
