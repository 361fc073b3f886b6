/// <summary>
/// 充值界面
/// </summary>
public class UITopupLogic : UIBaseLogic<UITopupPanel>
{
    protected override void InitPanel()
    {
        // Closing goes through a Hide_View message for the top-up panel.
        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Topup);
        };
        panel.OnVIP = delegate(UnityEngine.GameObject go)
        {
            // This panel is hidden before Open_View is posted for the VIP panel.
            Hide();
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.VIP);
        };
    }
}
