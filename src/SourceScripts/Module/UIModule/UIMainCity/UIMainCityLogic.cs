/*
 * Connects the main city panel's buttons and message subscriptions to the rest of the game. Some
 * buttons post Open_View at once. Others send a server request or queue a view with OpenViewMgr,
 * and a later message opens the panel, as EscortInfo_Get does for the Escort view. Show opens the
 * main top bar next to this panel. InitPanel only assigns delegates. AddObserver and
 * RemoveObserver are matching lists, so a handler added in one must be removed in the other with
 * the same message, generic type and delegate.
 */
using UnityEngine;

/// <summary>
///  主界面逻辑
/// </summary>
public class UIMainCityLogic : UIBaseLogic<UiMainCityPanel>
{
    public override void Show(UIFramework.EPanelID mPanelId, UIFramework.PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        // The top bar is opened through the message center after the base Show has run, instead of
        // being created here.
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.MainTopBar);
    }

    protected override void InitPanel()
    {
        panel.OnCopyBtn      = delegate { UIPanelWaiting.ShowPanel(UIFramework.EPanelID.Copy);};
        panel.OnJJCBtn       = delegate { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCMenu); };
        // OnFirstTopup below calls the same method with no argument, and its default is also
        // FirstTopup, so both buttons enter the welfare panel on the same tab; only OnNovice picks
        // a different one.
        panel.OnWekfare      = delegate { PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(UIWelfareType.FirstTopup); };
        panel.OnMining       = delegate { UIMiningRequest.GetMiningInfo(); };
        panel.OnShop         = delegate { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop); };
        panel.OnTopup        = delegate { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup); };
        panel.OnGetCard      = delegate
        {
            // Any nonzero result from the open check returns early, so TreasurePanel opens only
            // when the check gives 0 for the Treasure module.
            if (BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Treasure, true) != 0) 
                return;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.TreasurePanel);
        };
        panel.OnTimeTreasure = delegate { UIActivityRequest.GetTimeTreasure(); };
        panel.OnDiscountActivity = delegate { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.DiscountActivity); };
        // A unionId of 0 sends the guild-list request; any other value requests info for the guild
        // the player already belongs to.
        panel.OnGuild = delegate{if(PlayerData.playerVo.unionId == 0)UIGuildRequest.GetGuildList();else UIGuildRequest.GetGuildInfo();};
        panel.OnTraining     = delegate { UIPanelWaiting.Show();UITrainingCampRequest.GetTrainInfo(); };        //训练营
        panel.OnMiracle      = delegate { UIMiracleRequest.GetMiracleInfo(); };
        panel.OnFirstTopup   = delegate { PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(); };
        panel.OnNovice       = delegate { PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(UIWelfareType.NoviceWelfare); };
        panel.OnTips         = delegate { panel.ShowTips(); };
        // No view opens here; OpenEscortPanel, subscribed to EscortInfo_Get below, opens the
        // Escort view when that message arrives.
        panel.OnEscort       = delegate { UIEscortRequest.GetConvoyInfo(); };
        // These three buttons share one flow: request the copy info, then queue the CopyActivity
        // view with a FubenType in its PanelData. The buttons differ only in which type the view
        // receives.
        panel.OnAssociation  = delegate { UICopyActivityRequest.GetFubenInfo(); PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.OfferReward)); };
        panel.OnCrystal      = delegate { UICopyActivityRequest.GetFubenInfo(); PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.Institute)); };
        panel.OnTrain        = delegate { UICopyActivityRequest.GetFubenInfo(); PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.Train)); };
        panel.OnOperate      = delegate {
            // Both conditions must hold to reach the seven-day branch. For example, createDays 3
            // with the reward not yet taken sets isOpenSeven and requests the seven-day activity.
            // createDays 8, or any day count once the reward is taken, falls through to GetCard.
            if (PlayerData.playerVo.createDays <= 7 && !PureSingleton<UIOperateDataMgr>.instance.sevenVo.isGetSevenReward)
            {
                PureSingleton<UIOperateDataMgr>.instance.isOpenSeven = true;
                UIOperateRequest.GetSevenAtiveActivty(); 
                return;
            }
            UIOperateRequest.GetCard();};
        panel.OnWorkShop     = delegate {UIWorkShopRequest.GetMyWorkShop();};
        panel.OnTeamCopy     = delegate{UIPanelWaiting.ShowPanel(UIFramework.EPanelID.TeamCopy);};
        panel.OnLink = delegate { Application.OpenURL(WorldRule.maincity_link_Btn_goto); };
        panel.OnCourse = delegate
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleCourse,
                new UIFramework.PanelData(1));
        };

        // Level_Refresh has three subscribers: the guide check, SetAllLock and OperateCheck.
        // Achievement_IsFinished carries an int, so it is bound to the int overload of
        // OnCheckGuide.
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Friend_Open_View, OnFriend);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Mining,   panel.SetMiningMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Welfare,  panel.SetWelfareMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Guild,    panel.SetGuildMark);
            MessageCenter.AddMessage(EMessage.Level_Refresh, OnCheckGuide);
            MessageCenter.AddMessage<int>(EMessage.Achievement_IsFinished, OnCheckGuide);
            MessageCenter.AddMessage(EMessage.Back_Main_City, panel.CheckAllState);
            MessageCenter.AddMessage(EMessage.Activity_OnRandomStateChange, panel.UpdateActivity1State);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.AddMessage(EMessage.Welfare_GetNoviceInfo, panel.CheckNoviceBtn);
            MessageCenter.AddMessage(EMessage.EscortInfo_Get, OpenEscortPanel);
            MessageCenter.AddMessage(EMessage.Miracle_SetInfo, OnSetMiracle);
            MessageCenter.AddMessage(EMessage.RedPoint_FirstTopup_Check, panel.FristTopupCheck);
            MessageCenter.AddMessage(EMessage.Guide_MainBarToRight,panel.MainBarToRight);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.OperateCheck);
            MessageCenter.AddMessage<UIChatSVo>(EMessage.Show_Chat, panel.ShowChat);
        };

        // Each removal must use the same generic type as its AddMessage call, or the overload
        // resolves to a different handler signature.
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Friend_Open_View, OnFriend);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Mining, panel.SetMiningMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Welfare, panel.SetWelfareMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Guild, panel.SetGuildMark);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, OnCheckGuide);
            MessageCenter.RemoveMessage<int>(EMessage.Achievement_IsFinished, OnCheckGuide);
            MessageCenter.RemoveMessage(EMessage.Back_Main_City, panel.CheckAllState);
            MessageCenter.RemoveMessage(EMessage.Activity_OnRandomStateChange, panel.UpdateActivity1State);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetNoviceInfo, panel.CheckNoviceBtn);
            MessageCenter.RemoveMessage(EMessage.EscortInfo_Get, OpenEscortPanel);
            MessageCenter.RemoveMessage(EMessage.Miracle_SetInfo, OnSetMiracle);
            MessageCenter.RemoveMessage(EMessage.RedPoint_FirstTopup_Check, panel.FristTopupCheck);
            MessageCenter.RemoveMessage(EMessage.Guide_MainBarToRight,panel.MainBarToRight);
            MessageCenter.RemoveMessage(EMessage.RedPoint_FirstTopup_Check, panel.FristTopupCheck);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.OperateCheck);
            MessageCenter.RemoveMessage<UIChatSVo>(EMessage.Show_Chat, panel.ShowChat);
        };
    }

    /// <summary>占星开启状态</summary>
    private void OnSetMiracle()
    {
        // While GameInitRequest.isGettingData is true, a Miracle_SetInfo message only updates the
        // button's open state and does not open the battle view.
        if (!GameInitRequest.isGettingData)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.MiracleBattle);
        }
        panel.SetMircaleOpenState(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen);
    }

    /// <summary>打开押镖面板</summary>
    private void OpenEscortPanel()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Escort);
    }

    /// <summary>检查新手引导</summary>
    private void OnCheckGuide(int taskID)
    {
        // The task id is ignored; this overload exists so the same guide check can subscribe to
        // the int-carrying achievement message.
        OnCheckGuide();
    }
    private void OnCheckGuide()
    {
        // IsInMainCity is switched by UIMainCityUtil on Leave_Main_City and Back_Main_City, so
        // guides start only while the main city is shown.
        if (PureSingleton<UIMainCityUtil>.instance.IsInMainCity)
        {
            PureSingleton<UIGuideDataMgr>.instance.BackMainCityStartGuide();
        }
    }

    private void OnFriend()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Friend);
    }
}
