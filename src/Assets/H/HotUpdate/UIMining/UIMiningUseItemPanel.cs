/*
 * Confirmation dialog for resetting mining. It shows how many reset items the player holds and any
 * diamond cost. Its close, cancel and confirm buttons call delegates assigned from outside.
 */
using UnityEngine;
using UIFramework;

public class UIMiningUseItemPanel : UIBasePanel
{
    private UILabel HaveItemLabel;
    private UILabel CostLabel;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Transform itemCost = transform.Find("ItemCost");
        this.HaveItemLabel = GameObjectUtil.FindChildComponent<UILabel>(itemCost, "HaveItemLabel");
        this.CostLabel = GameObjectUtil.FindChildComponent<UILabel>(itemCost, "CostDiamonds/CostLabel");
    }
    public UIEventListener.VoidDelegate OnClose; public UIEventListener.VoidDelegate OnCancel; public UIEventListener.VoidDelegate OnSubmit;
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LeftBtn")).onClick = OnCancel;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RightBtn")).onClick = OnSubmit;
    }
    public override void InitData(PanelData panelData)
    {
        HaveItemLabel.text = UIMiningUtil.GetHaveNum(WorldRule.mining_reset_cost_item);
        var num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.mining_reset_cost_item);
        // Diamonds are charged only when the player holds none of the reset item. With zero items
        // the configured diamond cost is shown; with one or more, the cost shown is 0.
        CostLabel.text = UIMiningUtil.GetCostDia(num==0?WorldRule.mining_reset_cost_diamond:0);
    }
}
