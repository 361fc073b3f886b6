/// <summary>
/// Hooks the panel's RefreshData to Equip_Made_Refresh in AddObserver and unhooks the same handler
/// in RemoveObserver, so a successful synthesis refreshes it.
/// </summary>
public class UINewEquipBaseLogic : UIBaseLogic<UINewEquipBasePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
        };

        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Equip_Made_Refresh, panel.RefreshData);
        };
    }
}
