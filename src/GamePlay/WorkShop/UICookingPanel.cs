/*
 * Cooking panel that switches between the before-cooking, cooking and result views through
 * CurView, while the info view and two ingredient slots stay in place. Showing the panel returns
 * to the before-cooking view with both slots empty. OnCook moves to the cooking view only when
 * both slots are filled, and MakeFoodFinished moves to the result view.
 */
using UnityEngine;

public class UICookingPanel : BagSelectBase {
	public UIEventListener.VoidDelegate OnClose;
	
	internal UICookNeedItem item1;
    internal UICookNeedItem item2;
	internal UICookInfoView infoView;
    internal UIBeforCookingView BeforCooking;
    internal UICookingView Cooking;
	private UICookCompleteView Complete;

    private UIBaseView curView;
    internal UIBaseView CurView
    {
        get { return curView; }
        // Hides the outgoing view before showing and refreshing the new one; assigning the current
        // view again hides it and reruns its UpdateView.
        set
        {
            if (curView != null)
                curView.HideView();
            curView = value;
            if (curView != null)
                curView.UpdateView();
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        infoView = new UICookInfoView(GameObjectUtil.FindChildGO(transform, "ProjectInfo"));

        BeforCooking = new UIBeforCookingView(GameObjectUtil.FindChildGO(transform, "BeforCooking"), this);
        Cooking = new UICookingView(GameObjectUtil.FindChildGO(transform, "Cooking"));
        Complete = new UICookCompleteView(GameObjectUtil.FindChildGO(transform, "Complete"));

        item1 = new UICookNeedItem(this, GameObjectUtil.FindChildGO(transform, "AddPart/Consume/Panel/PART_Item0"));
        item2 = new UICookNeedItem(this, GameObjectUtil.FindChildGO(transform, "AddPart/Consume/Panel/PART_Item1"));
    }

    protected override void AddDelegate()
    {
        // The delegate's current value is copied into the listener, so OnClose must be set before
        // AddDelegate runs; a later assignment to the field does not reach the button.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        BackCook();
    }

    void RefreshItems()
    {
        item1.UpdateItem();
        item2.UpdateItem();
        SetBtnType();
    }

    internal void BackCook()
    {
        infoView.UpdateView();
        CurView = BeforCooking;
        RefreshItems();
    }

    internal void MakeFoodFinished(bool isSuccess, int item, int num)
    {
        CurView = Complete;
        Complete.UpdateView(isSuccess, item, num);
    }

    internal void OnCook()
    {
        if (item1.data == null || item2.data == null)
            return;

        CurView = Cooking;
    }

    internal void SetBtnType()
    {
        // Different items each need at least N in stock; the same item in both slots needs 2N from
        // one stack, e.g. with N = 2 a stack of 3 grays the button and 4 colours it.
        if (item1.data != null && item2.data != null && ((item1.data.baseId != item2.data.baseId && item1.data.goodsNum >= WorldRule.workshop_cook_needItemNum && item2.data.goodsNum >= WorldRule.workshop_cook_needItemNum) || (item1.data.baseId == item2.data.baseId && item1.data.goodsNum >= WorldRule.workshop_cook_needItemNum * 2)))
        {
            ColorUtil.Colour(BeforCooking.CookBtn);
        }
        else
        {
            ColorUtil.Gray(BeforCooking.CookBtn, true);
        }
    }
}
