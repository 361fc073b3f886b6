/*
 * Connects the escort panel's buttons to requests, dialogs and view changes. It also subscribes
 * the panel's refresh methods to the escort messages that UIEscortDataMgr posts after each server
 * reply. AddObserver and RemoveObserver list the same three message-handler pairs, so removal
 * undoes registration exactly.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIEscortLogic : UIBaseLogic<UIEscortPanel>
{


    protected override void InitPanel()
    {
        panel.OnBuyLoot = (GameObject g) =>
        {
            // The price comes from the count config of the next purchase: after two purchases,
            // buyGadgetNum + 1 = 3 selects the config for count 3.
            BuyCountCfg cfg = BuyCountCfgHelper.instance.GetCfg(PureSingleton<UIEscortDataMgr>.instance.escortInfo.buyGadgetNum + 1);
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.buyGadget))
            {
                // The confirm dialog only opens when diamonds suffice; its confirm action sends
                // the purchase, and the reply updates gadgetNum.
                UIDialog.ShowTwoBtn(Language.text("ui_escort_buyLoot", cfg.buyGadget), UIEscortRequest.BuyGadgetNum, null);
            }
        };

        panel.OnEscort = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ChooseCar);
        };

        panel.OnGetReward = (GameObject g) =>
        {
            List<UIEscortNetVo.GameConvoySVo> list = PureSingleton<UIEscortDataMgr>.instance.escortInfo.CanGetList;
            // Each click claims only the first claimable convoy; an empty list sends nothing.
            if (list.Count == 0)
            {
                return;
            }

            UIEscortRequest.GetReward(list[0].convoyId);
        };

        panel.OnRefresh = (GameObject g) =>
         {
             UIEscortRequest.RefreshCar();
         };

        panel.OnTips = (GameObject g) =>
        {
            panel.ShowRulePanel();
        };

        panel.OnEvent = (GameObject g) =>
        {
            UIEscortRequest.GetEvent();
        };

        panel.OnCloseEvent = (GameObject g) =>
        {
            panel.HideRulePanel();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Escort_Refresh, panel.RefreshAllCar);
            MessageCenter.AddMessage(EMessage.Escort_GetReward, panel.RefreshBoxNum);
            MessageCenter.AddMessage(EMessage.Escort_BuyLootCount, panel.RefreshLootCount);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Escort_Refresh, panel.RefreshAllCar);
            MessageCenter.RemoveMessage(EMessage.Escort_GetReward, panel.RefreshBoxNum);
            MessageCenter.RemoveMessage(EMessage.Escort_BuyLootCount, panel.RefreshLootCount);
        };
    }
}
