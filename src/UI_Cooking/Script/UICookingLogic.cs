/*
 * Controller for the cooking panel: closing hides it, and while observers are attached it routes
 * workshop cooking messages to the panel or to OnMakeFood. A WorkShop_MakeFood message leads to a
 * delayed MakeFood request, and the server reply comes back through UIWorkShopReception as
 * WorkShop_MakeFoodFinished, which panel.MakeFoodFinished handles.
 */
using UnityEngine;
using UIFramework;

public class UICookingLogic : UIBaseLogic<UICookingPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            Hide();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.WorkShop_BackCook, new Handler(panel.BackCook));
            MessageCenter.AddMessage<bool, int, int>(EMessage.WorkShop_MakeFoodFinished, new Handler<bool, int, int>(panel.MakeFoodFinished));
            MessageCenter.AddMessage(EMessage.WorkShop_OnCook, new Handler(panel.OnCook));
            MessageCenter.AddMessage(EMessage.WorkShop_MakeFood, new Handler(OnMakeFood));
            MessageCenter.AddMessage<float>(EMessage.WorkShop_Cook_AddPercent, new Handler<float>(panel.infoView.SetAddPercent));


        };

        // Each removal mirrors one add above with the same message and target method, so a message
        // added there needs a matching line here.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.WorkShop_BackCook, new Handler(panel.BackCook));
            MessageCenter.RemoveMessage<bool, int, int>(EMessage.WorkShop_MakeFoodFinished, new Handler<bool, int, int>(panel.MakeFoodFinished));
            MessageCenter.RemoveMessage(EMessage.WorkShop_OnCook, new Handler(panel.OnCook));
            MessageCenter.RemoveMessage(EMessage.WorkShop_MakeFood, new Handler(OnMakeFood));
            MessageCenter.RemoveMessage<float>(EMessage.WorkShop_Cook_AddPercent, new Handler<float>(panel.infoView.SetAddPercent));
        };


    }

    /// <summary>
    /// Shows the waiting indicator, then sends the request after the 2000 passed to DoOnce;
    /// UIWorkShopReception hides the indicator when a reply arrives.
    /// </summary>
    private void OnMakeFood()
    {
        UIWaiting.Show();
        TimerBaseManager<TimerManager>.instance.DoOnce(2000, new Handler(() =>
        {
            // The two ingredient ids and the Cooking values are read when the timer fires, not
            // when the message arrived, so panel changes during the delay are sent.
            UIWorkShopRequest.MakeFood(panel.item1.data.baseId, panel.item2.data.baseId, panel.Cooking.addExp, panel.Cooking.addPercent);

        }), false);
    }
}
