/*
 * Hosts the welfare panel: a row of tab buttons, indexed by welfare type, and one view object per
 * tab under TopContent. Picking a tab assigns CurView, which hides the previous view and shows the
 * new one. On show, the panel clears the tab marks, has the red-point manager recheck them, then
 * opens the tab set by InitData. The first-topup and sign tabs switch at once, while the other
 * tabs only send a data request and do not switch here. Hiding the panel disposes the views and
 * unloads unused assets.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWelfarePanel : UIFramework.UIBasePanel
{
    internal UIGroup TapBtnGroup;
    internal GameObject Btn_Novice, Btn_FirstTopup;
    internal UIGrid tapGrid;

    internal UIFirstTopupView firstTopupView;
    internal UISignView signView;
    internal UIWelfareTopupView topupView;
    internal UIWelfareGrowthFundView growthFundView;
    internal UIWelfareExchangeView exchangeView;
    internal UIWelfareNoviceView noviceView;
    internal UIWelfareEveryDayView everyDayView;

    UIWelfareType type;
    /// <summary>
    /// One Mark object per tab button, in button index order.
    /// </summary>
    internal List<GameObject> marks = new List<GameObject>();

    private UIWelfareBaseView _curView;
    /// <summary>
    /// Setting this hides the old view before updating the new one. Assigning the same view again
    /// hides it and then shows it.
    /// </summary>
    private UIWelfareBaseView CurView
    {
        get
        {
            return _curView;
        }
        set
        {
            if (_curView != null) _curView.HideView();
            _curView = value;
            if (_curView != null) _curView.UpdateView();
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        List<GameObject> btns = new List<GameObject>();

        var Btns = transform.Find("TapBtnPanel/Grid");

        tapGrid = Btns.GetComponent<UIGrid>();
        GameObject tapBtn;
        for (int i = 0; i < Btns.childCount; i++)
        {
            // Buttons are found by the name Btn plus the index, and that index is cast to
            // UIWelfareType, so button order must follow the enum.
            tapBtn = Btns.Find("Btn" + i).gameObject;
            btns.Add(tapBtn);
            marks.Add(GameObjectUtil.FindChild(tapBtn, "Mark"));
            tapBtn.SetActive(PureSingleton<UIWelfareDataMgr>.instance.GetWelfareIsOpen((UIWelfareType)i));
        }
        // Fixed positions: Btn5 is the novice tab and Btn0 is the first-topup tab.
        Btn_Novice = btns[5];
        Btn_FirstTopup = btns[0];

        TapBtnGroup = new UIGroup(btns, OnTapChange);

        firstTopupView = new UIFirstTopupView(transform.Find("TopContent/FirstTopup").gameObject, this);
        signView = new UISignView(transform.Find("TopContent/Sign").gameObject, this);
        topupView = new UIWelfareTopupView(transform.Find("TopContent/TopUp").gameObject, this);
        growthFundView = new UIWelfareGrowthFundView(transform.Find("TopContent/GrowthFund").gameObject, this);
        exchangeView = new UIWelfareExchangeView(transform.Find("TopContent/Exchange").gameObject, this);
        noviceView = new UIWelfareNoviceView(transform.Find("TopContent/NoviceWelfare").gameObject, this);
        everyDayView = new UIWelfareEveryDayView(transform.Find("TopContent/EveryDay").gameObject, this);

        CheckBtnState();
    }

    internal void CheckBtnState()
    {
        for (int i = 0; i < TapBtnGroup.groups.Count; i++)
        {
            TapBtnGroup.groups[i].SetActive(PureSingleton<UIWelfareDataMgr>.instance.GetWelfareIsOpen((UIWelfareType)i));
        }

        // This runs after the open-state pass so it can still hide the novice tab when there are
        // no novice tasks. It can also hide the first-topup tab when FirstChargeStatus is 2.
        if (PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare].Count == 0)
            Btn_Novice.SetActive(false);
        if (PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 2)
            Btn_FirstTopup.SetActive(false);

        // Asks the grid to lay out its buttons again after their visibility changed.
        tapGrid.repositionNow = true;
    }

    private bool OnTapClick(int index)
    {
        // Returns true only for tabs that can switch at once. The others send their request and
        // return false, so OnShowPanel does not switch them.
        switch ((UIWelfareType)index)
        {
            case UIWelfareType.FirstTopup:
            case UIWelfareType.Sign:
                return true;
            case UIWelfareType.TopUp:
                UIWelfareRequest.GetChargeInfo();
                break;
            case UIWelfareType.GrowthFund:
                UIWelfareRequest.GetFundInfo();
                break;
            case UIWelfareType.Exchange:
                UIWelfareRequest.GetExchangeInfo();
                break;
            case UIWelfareType.NoviceWelfare:
                UITaskRequest.GetTaskList(TaskType.NoviceWelfare, true);
                break;
            case UIWelfareType.EveryDayTask:
                UITaskRequest.GetTaskList(TaskType.EveryDay, false);
                break;
            default:
                break;
        }
        return false;
    }

    private void OnTapChange(int index)
    {
        switch ((UIWelfareType)index)
        {
            case UIWelfareType.FirstTopup:
                CurView = firstTopupView;
                break;
            case UIWelfareType.Sign:
                CurView = signView;
                break;
            case UIWelfareType.TopUp:
                CurView = topupView;
                break;
            case UIWelfareType.GrowthFund:
                CurView = growthFundView;
                break;
            case UIWelfareType.Exchange:
                CurView = exchangeView;
                break;
            case UIWelfareType.NoviceWelfare:
                CurView = noviceView;
                break;
            case UIWelfareType.EveryDayTask:
                CurView = everyDayView;
                break;
            default:
                break;
        }
    }

    protected override void OnShowPanel()
    {
        UpdateMarks();

        // If CheckBtnState hid the first-topup tab, the sign tab opens instead.
        if (type == UIWelfareType.FirstTopup)
        {
            if (Btn_FirstTopup.activeSelf)
                TapBtnGroup.Change((int)UIWelfareType.FirstTopup);
            else
                TapBtnGroup.Change((int)UIWelfareType.Sign);
        }
        else if (OnTapClick((int)type))
        {
            TapBtnGroup.Change((int)type);
        }
    }

    private void UpdateMarks()
    {
        for (int i = 0; i < marks.Count; i++)
        {
            marks[i].SetActive(false);
        }
        // All marks are turned off before the red-point manager's recheck runs.
        PureSingleton<RedPointManager>.instance.CheckWelfareAll();
    }

    public void RefreshSign()
    {
        signView.RefreshData();
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // type is 0 when no panel data is given; otherwise panelData.data is cast straight to
        // UIWelfareType.
        type = panelData == null ? 0 : (UIWelfareType)panelData.data;
    }

    protected override void OnHidePanel()
    {
        if (firstTopupView != null)
            firstTopupView.Dispose();
        if (signView != null)
            signView.Dispose();
        if (topupView != null)
            topupView.Dispose();
        if (growthFundView != null)
            growthFundView.Dispose();
        if (exchangeView != null)
            exchangeView.Dispose();
        if (noviceView != null)
            noviceView.Dispose();

        // The views are disposed before the base hide runs, and unused assets are unloaded last.
        base.OnHidePanel();

        Resources.UnloadUnusedAssets();
    }
}
