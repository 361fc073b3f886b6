
/// <summary>
/// 背包的逻辑交互类
/// </summary>
public class UIbagLogic : UIBaseLogic<UIBagPanel>
{
    protected override void InitPanel()
    {
        // Subscriptions are handed to the panel as delegates, so the panel decides when they are
        // added and removed. Each AddMessage has a matching RemoveMessage with the same handler.
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, RefreshAll);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Bag, panel.SetMark);
            MessageCenter.AddMessage<UIBagItem, bool>(EMessage.Bag_Item_OnSelect, OnBagItemSelect);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, RefreshAll);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Bag, panel.SetMark);
            MessageCenter.RemoveMessage<UIBagItem, bool>(EMessage.Bag_Item_OnSelect, OnBagItemSelect);
        };
        panel.OnSynthesis = OnSynthesis;
    }

    private void OnBagItemSelect(UIBagItem bagItem,bool value)
    {
        // Only select events act: an item with a config opens the synthesis detail, otherwise a
        // held goods entry opens the storage detail. Deselects do nothing.
        if (value && bagItem.itemCfg != null)
        {
            panel.UpdateSynthesisView(bagItem.itemCfg);
        }
        else if (value && bagItem.goodsVo != null)
        {
            panel.UpdateStorageView(bagItem.goodsVo);
        }
    }

    public void RefreshAll()
    {
        panel.RefreshData();
        // Sub-views are refreshed only while they are shown.
        if (panel.storageView.isShow) panel.storageView.RefreshData();
        if (panel.synthesisView.isShow) panel.synthesisView.RefreshData();
    }

    /// <summary>
    /// A true value hides the storage tab, and selections are cleared after the list is rebuilt.
    /// </summary>
    private void OnSynthesis(bool value)
    {
        panel.SetStorageTabActive(!value);
        panel.RefreshData();
        panel.listView.SetAllNotSelect();
    }
}
