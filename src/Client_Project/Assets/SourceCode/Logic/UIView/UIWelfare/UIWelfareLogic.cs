/// <summary>
/// Routes the welfare screen's MessageCenter events to the panel that owns its tabs, red-point
/// marks and sub-views. InitPanel only hands the panel two lambdas: AddObserver subscribes every
/// handler and RemoveObserver unsubscribes the same handlers, and the panel decides when each runs.
/// Info events switch TapBtnGroup to a tab. Reward and progress events update one task or one
/// sub-view. Red-point events toggle one entry of panel.marks. The sign handlers first write revive
/// flags into the shared UISignDataMgr and then redraw the sign view.
/// </summary>
public class UIWelfareLogic:UIBaseLogic<UIWelfarePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            // Each subscription here has a twin in RemoveObserver with the same event and the same
            // method. Removal only matches because delegates built from the same method on the
            // same object compare equal, so a handler changed in one list must be changed in the
            // other.
            MessageCenter.AddMessage(EMessage.Sign_BackSign_Success, OnBackSignSuccess);
            MessageCenter.AddMessage(EMessage.Sign_GetTotalReward, OnGetTotalSuccess);
            MessageCenter.AddMessage(EMessage.Sign_Success, OnSignSuccess);
            MessageCenter.AddMessage(EMessage.FirstPopup_GetReward, OnGetFirstReward);
            MessageCenter.AddMessage(EMessage.Sign_Refresh, this.panel.RefreshSign);

            MessageCenter.AddMessage(EMessage.Welfare_GetChargeInfo, OnGetChargeInfo);
            MessageCenter.AddMessage(EMessage.Welfare_GetChargeReward, this.panel.topupView.RefreshData);
            MessageCenter.AddMessage(EMessage.Welfare_GetyTotalChargeReward, this.panel.topupView.RefreshData);

            MessageCenter.AddMessage(EMessage.Welfare_GetFundInfo, OnGetFundInfo);
            MessageCenter.AddMessage(EMessage.Welfare_GetPersonFund, this.panel.growthFundView.RefreshAll);
            MessageCenter.AddMessage(EMessage.Welfare_GetServerFund, this.panel.growthFundView.UpdateJindu);
            MessageCenter.AddMessage(EMessage.Welfare_BuyFund, this.panel.growthFundView.UpdateJindu);

            MessageCenter.AddMessage(EMessage.Welfare_RefreshExchanInfo, OnGetExchange);
            // Welfare_OnExchange carries two ints, which OnExchange takes as an exchange id and a
            // count. RemoveObserver uses the same type arguments.
            MessageCenter.AddMessage<int,int>(EMessage.Welfare_OnExchange, OnExchange);

            MessageCenter.AddMessage(EMessage.Welfare_GetNoviceInfo, OnGetNovice);
            // The novice reward, finished and value-change events all go to OnGetReward, which
            // refreshes only the task id they carry.
            MessageCenter.AddMessage<int>(EMessage.Welfare_Novice_GetReward, OnGetReward);
            MessageCenter.AddMessage<int>(EMessage.Welfare_Novice_IsFinished, OnGetReward);
            MessageCenter.AddMessage<int>(EMessage.Welfare_Novice_ValueChange, OnGetReward);
            // A level change also redraws the whole growth fund view, as a personal fund claim
            // does.
            MessageCenter.AddMessage(EMessage.Level_Refresh, this.panel.growthFundView.RefreshAll);


            // Each red-point event carries a bool that shows or hides a single mark.
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_FirstTopup, SetFirstTopupPoint);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Sign, SetSignPoint);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Fund, SetFundPoint);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Topup, SetTopupPoint);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Novice, SetNovicePoint);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Exchange, SetExchangePoint);

            MessageCenter.AddMessage(EMessage.EveryDay_GetInfo, OnGetEveryDay);
            // An every-day reward reselects tab 6 instead of updating one task, while the finished
            // and value-change events refresh only that task.
            MessageCenter.AddMessage<int>(EMessage.EveryDay_GetReward, EveryDayFinished);
            MessageCenter.AddMessage<int>(EMessage.EveryDay_IsFinished, OnGetEveryDayReward);
            MessageCenter.AddMessage<int>(EMessage.EveryDay_ValueChange, OnGetEveryDayReward);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_EveryDay, SetEveryDayPoint);
		};
        // Mirror of AddObserver. Any subscription left out here stays attached to MessageCenter
        // after the panel removes its observers.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Sign_BackSign_Success, OnBackSignSuccess);
            MessageCenter.RemoveMessage(EMessage.Sign_GetTotalReward, OnGetTotalSuccess);
            MessageCenter.RemoveMessage(EMessage.Sign_Success, OnSignSuccess);
            MessageCenter.RemoveMessage(EMessage.FirstPopup_GetReward, OnGetFirstReward);
            MessageCenter.RemoveMessage(EMessage.Sign_Refresh, this.panel.RefreshSign);


            MessageCenter.RemoveMessage(EMessage.Welfare_GetChargeInfo, OnGetChargeInfo);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetChargeReward, this.panel.topupView.RefreshData);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetyTotalChargeReward, this.panel.topupView.RefreshData);

            MessageCenter.RemoveMessage(EMessage.Welfare_GetFundInfo, OnGetFundInfo);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetPersonFund, this.panel.growthFundView.RefreshAll);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetServerFund, this.panel.growthFundView.UpdateJindu);
            MessageCenter.RemoveMessage(EMessage.Welfare_BuyFund, this.panel.growthFundView.UpdateJindu);

            MessageCenter.RemoveMessage(EMessage.Welfare_RefreshExchanInfo, OnGetExchange);
            MessageCenter.RemoveMessage<int, int>(EMessage.Welfare_OnExchange, OnExchange);

            MessageCenter.RemoveMessage(EMessage.Welfare_GetNoviceInfo, OnGetNovice);
            MessageCenter.RemoveMessage<int>(EMessage.Welfare_Novice_GetReward, OnGetReward);
            MessageCenter.RemoveMessage<int>(EMessage.Welfare_Novice_IsFinished, OnGetReward);
            MessageCenter.RemoveMessage<int>(EMessage.Welfare_Novice_ValueChange, OnGetReward);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, this.panel.growthFundView.RefreshAll);

            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_FirstTopup, SetFirstTopupPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Sign, SetSignPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Fund, SetFundPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Topup, SetTopupPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Novice, SetNovicePoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Exchange, SetExchangePoint);


            MessageCenter.RemoveMessage(EMessage.EveryDay_GetInfo, OnGetEveryDay);
            MessageCenter.RemoveMessage<int>(EMessage.EveryDay_GetReward, EveryDayFinished);
            MessageCenter.RemoveMessage<int>(EMessage.EveryDay_IsFinished, OnGetEveryDayReward);
            MessageCenter.RemoveMessage<int>(EMessage.EveryDay_ValueChange, OnGetEveryDayReward);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_EveryDay, SetEveryDayPoint);
		};
    }


    /// <summary>
    /// Ignores taskID and reselects tab 6, the same number as the every-day mark.
    /// </summary>
    void EveryDayFinished(int taskID)
    {
        panel.TapBtnGroup.Change(6);
    }
    void SetEveryDayPoint(bool state)
    {
        panel.marks[6].SetActive(state);
    }
    
    void OnGetEveryDayReward(int taskID)
    {
        panel.everyDayView.UpdateTask(taskID);
    }
    /// <summary>
    /// The info handlers below switch to the tab whose number matches that feature's mark: 2
    /// charge, 3 fund, 4 exchange, 5 novice, 6 every-day.
    /// </summary>
    void OnGetEveryDay()
    {
        panel.TapBtnGroup.Change(6);
    }

    /// <summary>
    /// Mark indexes are 0 first top-up, 1 sign, 2 top-up, 3 fund, 4 exchange, 5 novice and 6
    /// every-day. Each setter only toggles that GameObject.
    /// </summary>
    void SetFirstTopupPoint(bool state)
    {
        panel.marks[0].SetActive(state);
    }
    void SetExchangePoint(bool state)
    {
        panel.marks[4].SetActive(state);
    }
    void SetFundPoint(bool state)
    {
        panel.marks[3].SetActive(state);
    }
    void SetNovicePoint(bool state)
    {
        panel.marks[5].SetActive(state);
    }
    void SetSignPoint(bool state)
    {
        panel.marks[1].SetActive(state);
    }
    void SetTopupPoint(bool state)
    {
        panel.marks[2].SetActive(state);
    }

    /// <summary>
    /// Updates one novice task. When that task is also the current total task, it calls UpdateJindu
    /// as well. The null check covers the case where no total task is set.
    /// </summary>
    void OnGetReward(int taskID)
    {
        panel.noviceView.UpdateTask(taskID);
        if (panel.noviceView.nowTotal != null && taskID == panel.noviceView.nowTotal.taskId)
        {
            panel.noviceView.UpdateJindu();
        }
    }

    void OnGetNovice()
    {
        // An empty novice task list hides the novice button and falls back to tab 0, so the hidden
        // tab is not left selected. Otherwise tab 5 is shown.
        if (PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare].Count == 0)
        {

            panel.Btn_Novice.SetActive(false);
            panel.TapBtnGroup.Change(0);
        }
        else
        {
            panel.TapBtnGroup.Change(5);
        }
    }


    void OnExchange(int exchangeID, int num)
    {
        panel.exchangeView.RefreshItem(exchangeID, num);
    }
    void OnGetExchange()
    {
        panel.TapBtnGroup.Change(4);
    }

    void OnGetFundInfo()
    {
        panel.TapBtnGroup.Change(3);
    }

    void OnGetChargeInfo()
    {
        panel.TapBtnGroup.Change(2);
    }

    /// <summary>
    /// Marks the first-charge reward as claimed locally, without waiting for the
    /// FRIST_CHARGE_STATUS reply. Status 2 is the same value UIVipPanel checks to hide its first
    /// top-up button. The panel then rechecks its buttons and moves to tab 1.
    /// </summary>
    void OnGetFirstReward()
    {
        PureSingleton<UISignDataMgr>.instance.FirstChargeStatus = 2;
        panel.CheckBtnState();
        panel.TapBtnGroup.Change(1);
    }
    void OnSignSuccess()
    {
        // The server hour picks one of three revive flags: hours 6–11 set the first, 12–20 set the
        // second and 21–23 set the third. For example, 14:30 gives Hour 14 and sets twoIsRevive.
        // Hours 0–5 set no flag, and the sign view is redrawn in every case.
        var serTime = TimerUtils.GetServerTime();
        if (serTime.Hour >= 6 && serTime.Hour < 12)
        {
            PureSingleton<UISignDataMgr>.instance.firstIsRevive = true;
        }
        else if (serTime.Hour >= 12 && serTime.Hour < 21)
        {
            PureSingleton<UISignDataMgr>.instance.twoIsRevive = true;
        }
        else if (serTime.Hour >= 21)
        {
            PureSingleton<UISignDataMgr>.instance.threeIsRevive = true;
        }
        panel.RefreshSign();
    }
    void OnGetTotalSuccess()
    {
        // Claiming the cumulative reward changes no local sign data, so a fresh QIANDAO_INFO
        // request is sent and the waiting overlay is shown. UISignReception hides the overlay on
        // the reply when no initial loading is running.
        UISignRequest.GetSignInfo();
        UIWaiting.Show();
    }
    void OnBackSignSuccess()
    {
        // SendingIndex tells which make-up slot was sent. A value of 1 sets firstIsRevive, 2 sets
        // twoIsRevive, and any other value only redraws.
        if (panel.signView.SendingIndex == 1)
        {
            PureSingleton<UISignDataMgr>.instance.firstIsRevive = true;

        }
        else if (panel.signView.SendingIndex == 2)
        {
            PureSingleton<UISignDataMgr>.instance.twoIsRevive = true;
        }
        panel.RefreshSign();
    }
}
