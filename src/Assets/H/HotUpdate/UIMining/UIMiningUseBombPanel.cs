/*
 * Dialog that asks whether to use bombs on a mining element. InitData takes a MiningElementVo from
 * the panel data and looks up the drop config keyed by the element's status. It then shows the
 * bombs owned, the bomb cost and the bomb item icon. The three buttons call delegates assigned
 * from outside. Hiding disposes the item view and unloads unused assets.
 */
using UnityEngine;
using UIFramework;

public class UIMiningUseBombPanel : UIBasePanel
{
    private UILabel HaveItemLabel;
    private UILabel CostLabel;
    private UIBagItem PART_Item;
    /// <summary>
    /// The element passed in through InitData, kept as internal so code outside the panel can read
    /// it.
    /// </summary>
    internal MiningElementVo data;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        this.HaveItemLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemCost/HaveItemLabel");
        this.CostLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemCost/CostLabel");
        PART_Item = new UIBagItem(GameObjectUtil.FindChildGO(transform, "ItemCost/PART_Item"));
    }
    public override void InitData(PanelData panelData)
    {
        // This is a direct cast, so it throws if panelData.data holds anything other than a
        // MiningElementVo.
        data = (MiningElementVo)panelData.data;
        // The element's status doubles as the MiningDropCfg id, and that config's bombCost is the
        // amount shown.
        var cfg = MiningDropCfgHelper.instance.GetCfg(data.status);
        HaveItemLabel.text = UIMiningUtil.GetUseBombNum();
        CostLabel.text = UIMiningUtil.GetCostItemNum(cfg.bombCost, UIBagConst.BombID);
        PART_Item.UpdateItem(ItemCfgHelper.instance.GetCfg(UIBagConst.BombID), false);
    }
    public UIEventListener.VoidDelegate OnClose; public UIEventListener.VoidDelegate OnUse; public UIEventListener.VoidDelegate OnCancel;

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CancelMiningBtn")).onClick = OnCancel;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "UseBombBtn")).onClick = OnUse;
    }
    protected override void OnHidePanel()
    {
        if (PART_Item != null)
        {
            PART_Item.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
