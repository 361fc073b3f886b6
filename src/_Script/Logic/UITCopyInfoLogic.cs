/*
 * Wires the team-copy info panel. Close hides it. Create first checks the CouponCard count against
 * the copy's costCoupon and shows a dialog if it falls short; join skips that check. Both then
 * hide this panel, send their team request and queue the room view with OpenViewMgr. While
 * observing, coupon updates refresh the panel's enter count.
 */
using UnityEngine;
using UIFramework;
public class UITCopyInfoLogic : UIBaseLogic<UITCopyInfoPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g => Hide();
        panel.OnCreate = g =>
        {
            if (UIBagDataMgr.instance.GetItemNum(UIBagConst.CouponCard) < panel.data.costCoupon)
            {
                UIDialog.Show("ui_teamCopy_couponNotEnough");
                return;
            }
            Hide();
            UITeamCopyRequest.CreateTeam(panel.data.id);
            PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.TCopyRoom);
        };
        panel.OnJoin = g =>
        {
            Hide();
            UITeamCopyRequest.JoinTeam(panel.data.id,0);
            PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.TCopyRoom);
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
        };
    }
}
