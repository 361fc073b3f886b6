/*
 * Shows the rewards of one stage in a secondary panel with an opaque background. InitData stores
 * the config passed in the panel data. Each time the panel is shown, it clears both grids and adds
 * one money item per entry of rewardCfg.AllMoney and one bag item per entry of rewardCfg.OutCfg.
 * It then relayouts the grids and scrolls the drop list back to the top. The close button hides
 * the panel.
 */
using UnityEngine;

public class UICopyIntorPanel : UIFramework.UIBasePanel
{
    private UIGrid VictoryAward;
    private UIGrid DropGrid;
    private UIScrollView DropView;
    private CopyBaseCfg copyCfg;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
    }
   
    override protected void OnBindPanelElements()
   {
       VictoryAward = transform.Find("VictoryAward").GetComponent<UIGrid>();
       DropGrid = transform.Find("Scroll View/DropGrid").GetComponent<UIGrid>();
       DropView =  GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View");
   }

    override public void InitData(UIFramework.PanelData panelData)
    {
        // The panel data must hold a CopyBaseCfg or a subclass of it. UIBranchTaskItem opens this
        // panel with a CopyBranchCfg.
        copyCfg = (CopyBaseCfg)panelData.data;
    }

    protected override void OnShowPanel()
    {
        // Both grids are emptied first, so showing the panel again for another stage replaces the
        // items instead of appending to the old ones.
        GameObjectUtil.DestroyChildren(VictoryAward.gameObject);
        GameObjectUtil.DestroyChildren(DropGrid.gameObject);
        copyCfg.rewardCfg.AllMoney.ForEach(AddMoneyItem);
        copyCfg.rewardCfg.OutCfg.ForEach(AddDropItem);
        // The grids are flagged for relayout only after all children have been added, so the new
        // items are laid out together.
        VictoryAward.repositionNow = true;
        DropGrid.repositionNow = true;
        ScrollViewUtil.ResetPositionToTop(DropView);
    }

  
    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = go =>
        {
            Hide();
        };
    }

    private void AddMoneyItem(RewardMoney rewardMoney)
    {
        UIMoneyItem uiMoneyItem = BagItemUtil.GetMoneyItem(VictoryAward.gameObject, new MoneyItemNture(0.8f));
        uiMoneyItem.UpdateItem(rewardMoney);
    }

    private void AddDropItem(DropOutCfg outCfg)
    {
        UIBagItem uiBagItem = BagItemUtil.GetBagItem(DropGrid.gameObject);
        uiBagItem.UpdateItem(outCfg);
    }
}
