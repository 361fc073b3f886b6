/*
 * Shows arena rank tiers and the season rewards for the chosen tier. Element binding builds reward
 * slots and two tab groups from child objects named by index. Both groups call OnDanChange, which
 * reads the current tier and sub-tier, updates the icon and name, and fills the reward slots. On
 * show, the player's own tier is selected; on hide, the reward slots are disposed and unused
 * assets are unloaded.
 */
using System.Collections.Generic;
using battle;
using UIFramework;
using UnityEngine;

/// <summary>
/// 竞技场规则
/// </summary>
public class UIJJCRulePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    private UIGroup DanGroup;
    private UIGroup ChildDanGroup;
    private GameObject ChildDanGrid;
    private UILabel ThisduanweiName;
    private UISprite ThisDuanwei;

    private UIScrollView RulePanel;

    /// <summary>
    /// A fixed pool of reward slots; rewards beyond its size are not shown.
    /// </summary>
    List<UIBagItem> bagItems = new List<UIBagItem>();

    protected override void OnBindPanelElements()
    {
        ThisDuanwei = GameObjectUtil.FindChildComponent<UISprite>(transform, "duanweiPanel/MyRecode/ThisDuanwei");
        ThisduanweiName = GameObjectUtil.FindChildComponent<UILabel>(transform, "duanweiPanel/MyRecode/ThisduanweiName");

        Transform grid = transform.Find("duanweiPanel/MyRecode/Grid");
        // The slot count comes from the grid's child count, and each child must be named PART_Item
        // plus its index.
        int num = grid.childCount;
        for (int i = 0; i < num; i++)
        {
            bagItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(grid, "PART_Item" + i)));
        }


        grid = transform.Find("duanweiPanel/duanwei/Grid");
        List<GameObject> list = new List<GameObject>();
        num = grid.childCount;
        for (int i = 0; i < num; i++)
        {
            list.Add(GameObjectUtil.FindChildGO(grid, "duanwei" + i));
        }
        DanGroup = new UIGroup(list, OnDanChange);


        ChildDanGrid = GameObjectUtil.FindChildGO(transform, "duanweiPanel/MyRecode/TapBtn");
        grid = transform.Find("duanweiPanel/MyRecode/TapBtn/Grid");
        list = new List<GameObject>();
        num = grid.childCount;
        for (int i = 0; i < num; i++)
        {
            list.Add(GameObjectUtil.FindChildGO(grid, "btn" + i));
        }
        ChildDanGroup = new UIGroup(list, OnDanChange);

        RulePanel = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "RulePanel");
    }

    private void OnDanChange(int index)
    {
        // Group values start at 0 while tiers start at 1, hence the + 1: tab 0 reads tier 1.
        List<DanCfg> tempL = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetDanType((EDan)(DanGroup.value + 1));
        if (tempL.Count > 1)
        {
            ChildDanGrid.SetActive(true);
        }
        else
        {
            ChildDanGrid.SetActive(false);
        }
        DanCfg danCfg;
        // A tier with one entry uses it directly. Otherwise the sub-tier tab, again offset by 1,
        // picks the entry by danChildType, and the sub-tier tabs are shown only in this case.
        if (tempL.Count == 1) danCfg = tempL[0];
        else danCfg = tempL.Find(a => a.danChildType == ChildDanGroup.value + 1);
        ThisDuanwei.spriteName = danCfg.icon;
        ThisduanweiName.text = danCfg.name;

        var seasonRewardCfg = BaseCfgHelper<SeasonRewardCfgHelper, SeasonRewardCfg>.instance.GetCfg(danCfg.id);

        var len = seasonRewardCfg.items.Count;
        for (int i = 0; i < len; i++)
        {
            if (i >= bagItems.Count)
            {
                break;
            }
            bagItems[i].UpdateItem(seasonRewardCfg.items[i]);
        }
        // A card reward takes the slot right after the items when one is free.
        if (seasonRewardCfg.cardId != 0)
        {
            if (len < bagItems.Count)
            {
                bagItems[len].UpdateCard(seasonRewardCfg.cardId, seasonRewardCfg.star);
            }
        }

        // Slots after the last filled one are hidden. With 3 items, a card and 6 slots, slots 0 to
        // 2 hold items, slot 3 holds the card, and slots 4 and 5 are hidden.
        int start = seasonRewardCfg.cardId != 0 ? len + 1 : len;
        len = bagItems.Count;
        for (int i = start; i <= len - 1; i++)
        {
            bagItems[i].go.SetActive(false);
        }
    }


    protected override void OnShowPanel()
    {
        DanCfg danCfg = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.myDan);
        // The config tier and sub-tier are 1-based, so 1 is subtracted to get the tab indices.
        DanGroup.Change((int)danCfg.danType - 1);
        ChildDanGroup.Change(danCfg.danChildType - 1);
        ScrollViewUtil.ResetPositionToTop(RulePanel);
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }

    protected override void OnHidePanel()
    {
        if (bagItems != null)
        {
            bagItems.ForEach(item =>
            {
                item.Dispose();
            });
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
