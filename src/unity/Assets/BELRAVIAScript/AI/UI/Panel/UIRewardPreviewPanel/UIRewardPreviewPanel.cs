/*
 * Shows the rewards a treasure type can give, in a scrolling item grid, with its tip text and box
 * icon. InitData stores the treasure config. OnShowPanel then fills the grid and labels from it,
 * so data must be set before the panel is shown. Buy and close handlers are fields that the
 * matching logic class assigns.
 */
using UnityEngine;
using UIFramework;
using System.Linq;

public class UIRewardPreviewPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnBuy;
    public UIEventListener.VoidDelegate OnClose;

    private LoopGrid<UIBagItem> RewardGrid;
    private BagItemNture nture;
    private UILabel InforLabel;
    private UISprite Box;
    /// <summary>
    /// Set by InitData from the panel data. It is read when the panel is shown and by the logic's
    /// buy handler.
    /// </summary>
    internal TreasureTypeCfg data;

   
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        // Builds a recycling grid that instantiates the bag item prefab under "Panel/Grid" and
        // scrolls with the "Panel" scroll view.
        RewardGrid = new LoopGrid<UIBagItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Bag/PART_Item", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        nture = new BagItemNture(null, 1f, true, false, false, null, true, default(Vector2));
        RewardGrid.SetInitArgs(nture);
        RewardGrid.SetGridMessage(105, 105, 6);
        InforLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "InforLabel");
        Box = GameObjectUtil.FindChildComponent<UISprite>(transform, "BJ/BoxBg/Box");
    }

    protected override void AddDelegate()
    {
        // Binds the close button to whatever OnClose holds when this runs, so the handler must
        // already be assigned.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_RP_CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        // Each reward entry is wrapped in UIBagItemData and cast to object, because the grid takes
        // a list of object.
        var rewardList = data.AllReward.Select(a => (object)new UIBagItemData(a)).ToList();
        RewardGrid.ResetData(rewardList, true);
        InforLabel.text = data.ShowTips;
        CheckCostType();
        Box.spriteName = data.icon;
    }
    internal void CheckCostType()
    {
    }

    public override void InitData(PanelData panelData)
    {
        // Panel data of any type other than TreasureTypeCfg leaves data null.
        data = panelData.data as TreasureTypeCfg;
    }
}
