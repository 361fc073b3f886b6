/*
 * Controller for the main workshop panel: buttons either send workshop requests or post Open_View
 * for other panels. While observers are attached, the panel's handlers receive machine, friend and
 * help-count messages. Refresh_Machine and BuyAccelerate are posted by UIWorkShopReception after
 * successful replies.
 */
using UnityEngine;
using UIFramework;

public class UIWorkShopLogic : UIBaseLogic<UIWorkShopPanel>
{
    protected override void InitPanel()
    {
        // The friend button acts as a toggle keyed on panel.pos: at the start position it requests
        // the friend list, at the end position it closes the list, and anywhere else it does
        // nothing.
        panel.OnFriend = (g) =>
        {
            if (panel.pos == panel.friendStartPos)
                UIWorkShopRequest.GetFriendWorkShop();
            if (panel.pos == panel.friendsEndPos)
                panel.CloseFriend();
        };

        panel.OnShop = (g) =>
        {
            // Opens the shop with the food tab selected through PanelData.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop, new PanelData(UIShopTap.Food));
        };

        panel.OnCooking = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Cooking);
        };

        panel.OnUse = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardLibrary);
        };

        panel.OnRule = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.WorkShop_Rule);
        };

        panel.OnLog = (g) =>
        {
            // The log button only sends a request; the panel updates when the reply arrives.
            UIWorkShopRequest.GetWorkShopEvent();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Refresh_Friend, new Handler(panel.OpenFriend));
            MessageCenter.AddMessage<int>(EMessage.Refresh_Machine, new Handler<int>(panel.RefreshMachineItem));
            MessageCenter.AddMessage(EMessage.BuyAccelerate, new Handler(panel.ChangeNum));
            MessageCenter.AddMessage<UIWorkShopNetVo.FrientWorkShopVo>(EMessage.GoTo_Friend_WorkShop, new Handler<UIWorkShopNetVo.FrientWorkShopVo>(panel.GoFriendWorkShop));
            MessageCenter.AddMessage<long, int>(EMessage.Refresh_Friend_Machine, new Handler<long, int>(panel.RefreshFriendMachineItem));
            MessageCenter.AddMessage(EMessage.Back_My_WorkShop, new Handler(panel.RefreshMyWorkShop));
            MessageCenter.AddMessage(EMessage.Refresh_HelpTimess, new Handler(panel.ChangeHelpTimes));

        };

        // Each removal mirrors one add above, so a new message needs a line in both lambdas.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_Friend, new Handler(panel.OpenFriend));
            MessageCenter.RemoveMessage<int>(EMessage.Refresh_Machine, new Handler<int>(panel.RefreshMachineItem));
            MessageCenter.RemoveMessage(EMessage.BuyAccelerate, new Handler(panel.ChangeNum));
            MessageCenter.RemoveMessage<UIWorkShopNetVo.FrientWorkShopVo>(EMessage.GoTo_Friend_WorkShop, new Handler<UIWorkShopNetVo.FrientWorkShopVo>(panel.GoFriendWorkShop));
            MessageCenter.RemoveMessage<long, int>(EMessage.Refresh_Friend_Machine, new Handler<long, int>(panel.RefreshFriendMachineItem));
            MessageCenter.RemoveMessage(EMessage.Back_My_WorkShop, new Handler(panel.RefreshMyWorkShop));
            MessageCenter.RemoveMessage(EMessage.Refresh_HelpTimess, new Handler(panel.ChangeHelpTimes));
        };

    }
}
