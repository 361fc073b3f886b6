/*
 * Wires the team-copy main panel. The bless button queues the Bless view and requests altar info,
 * the add button offers to buy coupons, and observers refresh the counts on bag and coupon
 * changes.
 */
using UnityEngine;
using UIFramework;
public class UITeamCopyLogic : UIBaseLogic<UITeamCopyPanel>
{
    protected override void InitPanel()
    {
        panel.OnBless = g =>
            {
                PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.Bless);
                UIBlessRequest.GetBlessAltarInfo(1);
            };
        panel.OnAdd = g =>
        {
            // Uses the price row for the next purchase, buyTeamFubenCounts + 1; for example, after
            // 2 purchases, row 3 gives the diamond cost. On confirm, the buy request is sent only
            // if the diamond check passes.
            BuyCountCfg buyCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyTeamFubenCounts + 1);
            UIDialog.ShowTwoBtn(Language.text("ui_teamCopy_buyCouponTips", buyCfg.buyFubenCoupon, WorldRule.buy_coupon_num), () =>
            {
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, buyCfg.buyFubenCoupon))
                {
                    UITeamCopyRequest.BuyCoupon();
                }
            });
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, panel.RefreshNum);
            MessageCenter.AddMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, panel.RefreshNum);
            MessageCenter.RemoveMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshEnterNum);
        };
    }
}
