/*
 * Wires the main top bar's buttons and message subscriptions to navigation and game actions.
 * InitPanel fills the click delegate fields on UiMainTopPanel, and most of them post
 * EMessage.Open_View with a panel id for MessageCenter to handle. It also gives the panel a pair
 * of AddObserver and RemoveObserver delegates that subscribe and unsubscribe the panel's refresh
 * and red-point methods, plus this class's own handlers, so the bar updates when gold, diamonds,
 * coupons, level, name, icon, language or red-point messages are posted. The panel's AddDelegate
 * reads the click fields when it runs, so they must be set before then.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 主界面顶部信息栏
/// </summary>
public class UIMainTopLogic : UIBaseLogic<UiMainTopPanel>
{
    protected override void InitPanel()
    {
        // Viewing a friend's workshop is tracked by the isFriend flag on UIWorkShopDataMgr; in
        // that case the back button clears the flag and posts Back_My_WorkShop, and the return
        // keeps UIManager's normal back navigation from also running.
        panel.OnBackBtn = delegate(GameObject go)
        {
            if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
            {
                PureSingleton<UIWorkShopDataMgr>.instance.isFriend = false;
                MessageCenter.PostMessage(EMessage.Back_My_WorkShop);
                return;
            }
            UIManager.Instance.BackNavigation(); 
        };
        panel.OnHomeBtn = delegate(GameObject go) { UIManager.Instance.BackHome(); };
        panel.OnShowCard = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardLibrary); };
        // Bag is the only view here opened with a PanelData payload, which holds false.
        panel.OnShowBag = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Bag, new PanelData(false)); };
        panel.OnShowEquip = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Equip); };
        panel.OnShowChat = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Chat); };
        panel.OnSetting = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Setting); };
        panel.OnVIP = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.VIP); };
        panel.OnTaskMission = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Achievement); };
        panel.OnPokedex = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Pokedex); };
        panel.OnAddDiamond = delegate(GameObject g) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup); };
        panel.OnAddGold = delegate(GameObject g) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BuyCoin); };
        panel.OnAddCoupons = delegate(GameObject g)
        {
            // The diamond price depends on how many coupon purchases were already made: after 2
            // purchases the config for key 3 is used, so each purchase can cost a different
            // amount.
            BuyCountCfg buyCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyTeamFubenCounts+1);
            // The dialog shows the looked-up price and WorldRule.buy_coupon_num; buyCfg is
            // captured by the callback, so the price checked on confirm is the one that was shown.
            UIDialog.ShowTwoBtn(Language.text("ui_teamCopy_buyCouponTips", buyCfg.buyFubenCoupon, WorldRule.buy_coupon_num), delegate {
                // The balance is checked only when the player confirms, and the buy request is
                // sent only if there are enough diamonds for that price.
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, buyCfg.buyFubenCoupon))
                {
                    UITeamCopyRequest.BuyCoupon();
                }
            });
        };
		panel.OnFriendBtn = delegate(GameObject go) 
        { 
			// The friend button sends a friend-list request instead of posting Open_View directly.
			UIFriendRequest.GetFriendList();
		};
        panel.OnMailBtn = delegate(GameObject go) { MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mail); };

        // Level_Refresh is subscribed twice, once to RefreshLevel and once to SetAllLock, so a
        // level change updates both the level/exp display and the lock overlays.
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.AddMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamond);
            MessageCenter.AddMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshCoupons);
            // Back_Main_City and Leave_Main_City switch the top-left area between the player head
            // and the home/back buttons.
            MessageCenter.AddMessage(EMessage.Back_Main_City, ShowPlayerHead);
            MessageCenter.AddMessage(EMessage.Leave_Main_City, ShowHomeBtn);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Chat, panel.CheckChatMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Bag, panel.CheckBagMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Achievement, panel.CheckAchievementMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Card, panel.CheckCardMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Function, panel.CheckFunctionMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Equip, panel.CheckEquipMark);
            MessageCenter.AddMessage(EMessage.Setting_ChangeIcon, panel.RefreshPlayerIcon);
            MessageCenter.AddMessage(EMessage.Setting_ChangeName, panel.RefreshPlayerName);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.RefreshLevel);
            MessageCenter.AddMessage(EMessage.VIPLevel_Refresh, panel.RefreshVIPLevel);
            // UICamera_Click hands the clicked object to the panel, which uses it to decide
            // whether to close its popup menu.
            MessageCenter.AddMessage<UnityEngine.GameObject>(EMessage.UICamera_Click, panel.OnCameraClick);
            MessageCenter.AddMessage(EMessage.Language_OnChange, OnLanguageChange);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_EMail, panel.SetMailMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Friend, panel.SetFriendMark);
        };

        // Removes the same message and handler pairs that AddObserver registers; when a
        // subscription is added there, add its matching removal here to keep the two lists in
        // step.
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.RemoveMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamond);
            MessageCenter.RemoveMessage(EMessage.TeamCopy_Coupon_Refresh, panel.RefreshCoupons);
            MessageCenter.RemoveMessage(EMessage.Back_Main_City, ShowPlayerHead);
            MessageCenter.RemoveMessage(EMessage.Leave_Main_City, ShowHomeBtn);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Chat, panel.CheckChatMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Bag, panel.CheckBagMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Achievement, panel.CheckAchievementMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Equip, panel.CheckEquipMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Card, panel.CheckCardMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Function, panel.CheckFunctionMark);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeIcon, panel.RefreshPlayerIcon);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeName, panel.RefreshPlayerName);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.RefreshLevel);
            MessageCenter.RemoveMessage(EMessage.VIPLevel_Refresh, panel.RefreshVIPLevel);
            MessageCenter.RemoveMessage<UnityEngine.GameObject>(EMessage.UICamera_Click, panel.OnCameraClick);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, OnLanguageChange);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_EMail, panel.SetMailMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Friend, panel.SetFriendMark);            
        };
    }
    /// <summary>
    /// Re-reads the text of the menu button labels the panel collected in HideText after the
    /// language changes.
    /// </summary>
    private void OnLanguageChange()
    {
        panel.HideText.ForEach(delegate(LanguageText a) { a.RefreshLabelText(); });
    }
    /// <summary>
    /// Shown when back in the main city: player head visible, home button hidden; the Unity object
    /// check skips the work if the panel is missing or destroyed.
    /// </summary>
    private void ShowPlayerHead()
    {
        if (panel)
        {
            panel.playerHead.SetActive(true);
            panel.homeBtn.SetActive(false);
        }
    }
    /// <summary>
    /// The reverse of ShowPlayerHead, used after leaving the main city so the home and back buttons
    /// are reachable.
    /// </summary>
    private void ShowHomeBtn()
    {
        if (panel)
        {
            panel.playerHead.SetActive(false);
            panel.homeBtn.SetActive(true);
        }
    }
}
