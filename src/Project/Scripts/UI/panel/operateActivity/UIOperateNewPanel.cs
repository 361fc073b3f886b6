/*
 * Hosts the operate activity window: a row of tab buttons under TapBtnPanel/Grid and six content
 * views, of which only the one held in CurView is shown. Clicking a tab sends the matching
 * UIOperateRequest. The redeem-code tab instead switches through TapBtnGroup.Change, and
 * RefreshPanel gives other code that same switch. A tab change assigns CurView, which hides the
 * old view and updates the new one. CheckBtnState shows or hides each tab from its OperActivityCfg
 * and from flags on UIOperateDataMgr, and the Refresh methods redraw one view after its data
 * changes.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UIOperatePanel : UIBasePanel
{
    internal UIGroup TapBtnGroup;
    internal UIGrid tapGrid;
    /// <summary>
    /// marks, name and icon run parallel to the tab buttons: entry i belongs to PART_OperateBtn{i}.
    /// </summary>
    internal List<GameObject> marks = new List<GameObject>();
    internal List<UILabel> name = new List<UILabel>();
    internal List<UITexture> icon = new List<UITexture>();
    /// <summary>
    /// Transform of the tab grid; its child count drives every per-tab loop.
    /// </summary>
    private Transform tempPar;

    /// <summary>
    /// These buttons are fixed to tab slots 0 to 6 in this order.
    /// </summary>
    internal GameObject Btn_SevenSign, Btn_Card, Btn_CumulativeTopUp, Btn_CumulativeCost, Btn_FestivalOne, Btn_FestivalTwo, Btn_Code;
    #region property
    UISevenSignView sevenSignView;
    UICardView cardView;
    UICumulativeView cumulativwView;
    UICollectActivityView collecrView;
    UIBuyActivityView buyView;
    UIRedeemCodeView codeView;
    /// <summary>
    /// Tab to select on show, set by InitData.
    /// </summary>
    UIOperateType type;

    UIOperateBaseView curView;




    /// <summary>
    /// The setter hides the old view before updating the new one. This matters for the three views
    /// bound to the same NormalTpy object: the outgoing HideView deactivates it and the incoming
    /// UpdateView turns it back on. Assigning the current view again hides and redraws it;
    /// assigning null only hides it.
    /// </summary>
    UIOperateBaseView CurView
    {
        get => curView;
        set
        {
            if (curView != null)
            {
                curView.HideView();
            }
            curView = value;
            if (curView != null)
            {
                curView.UpdateView();
            }
        }
    } 
    #endregion
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        List<GameObject> btns = new List<GameObject>();
        tempPar = transform.Find("TapBtnPanel/Grid");
        tapGrid = tempPar.GetComponent<UIGrid>();
        for (int i = 0; i < tempPar.childCount; i++)
        {
            // Tab buttons must be named from PART_OperateBtn0 upward with no gaps, and there must
            // be at least seven for the btns[0] to btns[6] assignments below.
            btns.Add(tempPar.Find("PART_OperateBtn" + i).gameObject);
            marks.Add(GameObjectUtil.FindChild(btns[i], "Mark"));
            name.Add(GameObjectUtil.FindChildComponent<UILabel>(btns[i], "Label"));
            icon.Add(GameObjectUtil.FindChildComponent<UITexture>(btns[i], "Texture"));
        }
        TapBtnGroup = new UIGroup(btns, OnTapChange, OnTapClick);
        Btn_SevenSign = btns[0];
        Btn_Card = btns[1];
        Btn_CumulativeTopUp = btns[2];
        Btn_CumulativeCost = btns[3];
        Btn_FestivalOne = btns[4];
        Btn_FestivalTwo = btns[5];
        Btn_Code = btns[6];
        sevenSignView = new UISevenSignView(transform.Find("TopContent/7Sign").gameObject, this);
        cardView = new UICardView(transform.Find("TopContent/BuyCard").gameObject, this);
        // The cumulative, collect and buy views all bind to TopContent/NormalTpy, so each holds
        // its own references to the same widgets.
        cumulativwView = new UICumulativeView(transform.Find("TopContent/NormalTpy").gameObject, this);
        collecrView = new UICollectActivityView(transform.Find("TopContent/NormalTpy").gameObject, this);
        buyView = new UIBuyActivityView(transform.Find("TopContent/NormalTpy").gameObject, this);
        codeView = new UIRedeemCodeView(transform.Find("TopContent/RedeemCode").gameObject, this);
        CheckBtnState();
    }

    internal void CheckBtnState()
    {
        // Each slot's config is fetched by sort i + 1, but the switch runs on cfg.id, and each
        // case toggles its own fixed button whatever i is.
        for (int i = 0; i < tempPar.childCount; i++)
        {
            OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(i + 1);
            switch (cfg.id)
            {
                case 3:
                    // The seven-sign tab is hidden when the config is flagged visible and the
                    // account is more than 7 days old, or when the seven-day reward has been
                    // taken; otherwise it is shown.
                    if ((cfg.Isvisible && PlayerData.playerVo.createDays > 7) || PureSingleton<UIOperateDataMgr>.instance.sevenVo.isGetSevenReward)
                    {
                        Btn_SevenSign.SetActive(false);
                    }
                    else
                    {
                        Btn_SevenSign.SetActive(true);
                    }
                    break;
                case 6:
                    if (cfg.Isvisible)
                    {
                        Btn_Card.SetActive(true);
                    }
                    else
                    {
                        Btn_Card.SetActive(false);
                    }
                    break;
                case 1:
                    // The timed tabs need both the config flag and their own flag on the data
                    // manager, such as isCumulativeTopup here.
                    if (cfg.Isvisible && PureSingleton<UIOperateDataMgr>.instance.isCumulativeTopup)
                    {
                        Btn_CumulativeTopUp.SetActive(true);
                    }
                    else
                    {
                        Btn_CumulativeTopUp.SetActive(false);
                    }
                    break;
                case 2:
                    if (cfg.Isvisible && PureSingleton<UIOperateDataMgr>.instance.isCumulativeCost)
                    {
                        Btn_CumulativeCost.SetActive(true);
                    }
                    else
                    {
                        Btn_CumulativeCost.SetActive(false);
                    }
                    break;
                case 4:
                    if (cfg.Isvisible && PureSingleton<UIOperateDataMgr>.instance.isFestivalOne)
                    {
                        Btn_FestivalOne.SetActive(true);
                    }
                    else
                    {
                        Btn_FestivalOne.SetActive(false);
                    }
                    break;
                case 5:
                    if (cfg.Isvisible && PureSingleton<UIOperateDataMgr>.instance.isFestivalTwo)
                    {
                        Btn_FestivalTwo.SetActive(true);
                    }
                    else
                    {
                        Btn_FestivalTwo.SetActive(false);
                    }
                    break;
                case 7:
                    if (cfg.Isvisible)
                    {
                        Btn_Code.SetActive(true);
                    }
                    else
                    {
                        Btn_Code.SetActive(false);
                    }
                    break;
                default:
                    break;
            }
        }
        // Tells the NGUI grid to lay out the buttons again after their visibility changed.
        tapGrid.repositionNow = true;
    }

    bool OnTapClick(int index)
    {
        // The config is fetched before the switch so the cumulative and festival cases can pass
        // cfg.id to their requests.
        OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(index+1);
        switch ((UIOperateType)index)
        {
            case UIOperateType.SevenSign:
                UIOperateRequest.GetSevenAtiveActivty();
                break;
            case UIOperateType.Card:
                UIOperateRequest.GetCard();
                break;
            case UIOperateType.CumulativeTopUp:
                // The isOpen flag is set before the request; CumulativeTopUp and CumulativeCost
                // send the same request and differ only in this flag and the id.
                PureSingleton<UIOperateDataMgr>.instance.isOpenCumulativeTopup = true;
                UIOperateRequest.GetCumulativeInfo(cfg.id);
                break;
            case UIOperateType.CumulativeCost:
                PureSingleton<UIOperateDataMgr>.instance.isOpenCumulativeCost = true;
                UIOperateRequest.GetCumulativeInfo(cfg.id);
                break;
            case UIOperateType.Activity1:
                PureSingleton<UIOperateDataMgr>.instance.isOpenFestivalOne = true;
                UIOperateRequest.GetFestivalActivitysInfo(cfg.id);
                break;
            case UIOperateType.Activity2:
                PureSingleton<UIOperateDataMgr>.instance.isOpenFestivalTwo = true;
                UIOperateRequest.GetFestivalActivitysInfo(cfg.id);
                break;
            case UIOperateType.RedeemCode:
                // This tab sends no request and switches the view directly.
                TapBtnGroup.Change((int)UIOperateType.RedeemCode);
                break;
            default:
                break;
        }
        return false;
    }

    void OnTapChange(int index)
    {
        // Maps the tab index through UIOperateType to a view; both cumulative tabs share one view.
        switch ((UIOperateType)index)
        {
            case UIOperateType.SevenSign:
                CurView = sevenSignView;
                break;
            case UIOperateType.Card:
                CurView = cardView;
                break;
            case UIOperateType.CumulativeTopUp:
            case UIOperateType.CumulativeCost:
                CurView = cumulativwView;
                break;
            case UIOperateType.Activity1:
                CurView = collecrView;
                break;
            case UIOperateType.Activity2:
                CurView = buyView;
                break;
            case UIOperateType.RedeemCode:
                CurView = codeView;
                break;
            default:
                break;
        }
    }

    protected override void OnShowPanel()
    {
        UpdateMarks();
        for (int i = 0; i < tempPar.childCount; i++)
        {
            OperActivityCfg cfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(i + 1);
            // A missing config ends the loop and skips the tab selection and CheckBtnState below,
            // so the later tabs keep no label or icon.
            if (cfg == null)
            {
                OutLog.Log("OperActivityCfg Is Null,ID is " + (i + 1));
                return;
            }
            name[i].text = cfg.Name;
            icon[i].mainTexture = AssetMgr.LoadIcon(cfg.imgName);
        }
        TapBtnGroup.Change((int)type);
        CheckBtnState();
    }

    void UpdateMarks()
    {
        for (int i = 0; i < marks.Count; i++)
        {
            marks[i].SetActive(false);
        }
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must hold a boxed UIOperateType, or the unboxing cast throws.
        type = (UIOperateType)panelData.data;
    }


    /// <summary>
    /// Lets other code switch tabs by enum value, the same path the redeem-code click uses.
    /// </summary>
    internal void RefreshPanel(UIOperateType index)
    {
        TapBtnGroup.Change((int)index);
    }

    public void RefreshSevenView()
    {
        sevenSignView.UpdateView();
    }

    public void RefreshCardView()
    {
        cardView.UpdateView();
    }

    public void RefreshCumulativeView()
    {
        cumulativwView.UpdateView();
    }

    public void RefreshBuyActivityView()
    {
        buyView.UpdateView();
    }
    public void RefreshCollectActivityView()
    {
        // false is passed on as wantReset to the collect grid's ResetData.
        collecrView.UpdateView(false);
    }
    protected override void OnHidePanel()
    {
        // Each view that was created is disposed; the panel then runs the base hide and has Unity
        // unload assets that are no longer referenced.
        if (sevenSignView != null)
        {
            sevenSignView.Dispose();
        }
        if (cardView != null)
        {
            cardView.Dispose();
        }
        if (cumulativwView != null)
        {
            cumulativwView.Dispose();
        }
        if (collecrView != null)
        {
            collecrView.Dispose();
        }
        if (buyView != null)
        {
            buyView.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
