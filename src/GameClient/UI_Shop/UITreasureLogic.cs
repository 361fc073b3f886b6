/*
 * Wires the treasure panel: closing posts a Hide_View message for it, and while observed, each
 * Shop_BuyTreasure message calls the panel's RefreshBox.
 */
using UIFramework;

/// <summary>
/// UITreasurePanel
/// </summary>
public class UITreasureLogic : UIBaseLogic<UITreasurePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.TreasurePanel);
        };
        panel.AddObserver = delegate() { MessageCenter.AddMessage(EMessage.Shop_BuyTreasure,panel.RefreshBox); };
        panel.RemoveObserver = delegate() { MessageCenter.RemoveMessage(EMessage.Shop_BuyTreasure, panel.RefreshBox); };
    }
}
