/*
 * Wires the activity panel. OnAdd handles buying more runs for the panel's current type. The
 * observer hooks add and remove the panel's handlers for tips and count changes. A purchase stops
 * if the VIP limit is reached, then looks up the cost of the next purchase. A confirm dialog,
 * whose OK sends BuyCount, appears only when the player has enough diamonds.
 */
using UnityEngine;

public class UICopyActivityLogic : UIBaseLogic<UICopyActivityPanel>
{
    protected override void InitPanel()
    {
        panel.OnAdd = delegate {
            // CurrentType is 1-based like the other activity types, so type 1 reads index 0.
            int index = (int)panel.CurrentType - 1;
            // For example, a VIP allowance of 3 with 3 already bought is refused.
            if (PlayerData.playerVo.CurVipCfg.buy_copyActivity <= PureSingleton<UICopyActivityDataMgr>.instance.info.buyedFubenCounts[index])
            {
                UIDialog.Show("ui_copyActivity_buyCountNotEnough");
                return;
            }

            // The next purchase number keys the cost row: with 0 bought, row 1 gives the price.
            BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UICopyActivityDataMgr>.instance.info.buyedFubenCounts[index] + 1);
            if(UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.buyCopyActivity))
                UIDialog.ShowTwoBtn(Language.text("ui_copyActivity_buyCountTips", cfg.buyCopyActivity), delegate {
                    UICopyActivityRequest.BuyCount((int)panel.CurrentType);
                }, null);
        };
        panel.AddObserver = delegate {
            MessageCenter.AddMessage<FubenTypeCfg, bool>(EMessage.CopyActivity_ShowTips, panel.ShowYulan);
            MessageCenter.AddMessage(EMessage.CopyActivity_BuyCount, panel.RefreshCount);
        };
        // The same method groups that AddObserver registers are removed here, so the handlers
        // don't stay subscribed after the panel goes.
        panel.RemoveObserver = delegate {
            MessageCenter.RemoveMessage<FubenTypeCfg, bool>(EMessage.CopyActivity_ShowTips, panel.ShowYulan);
            MessageCenter.RemoveMessage(EMessage.CopyActivity_BuyCount, panel.RefreshCount);
        };
    }

}
