/*
 * Shows the team-building screen: a card library filtered by career tabs above, and the current
 * lineup in a bottom view below. Item clicks are forwarded to the OnCarditemClick and
 * OnBattleCardItemClick delegates, and the embattle button is wired to OnEmbattleBtn, so whoever
 * owns the panel must assign them. Each time the panel is shown, it resets the friend card,
 * re-seeds or clears the lineup for the active battle type, and locks extra slots unless the mode
 * is an arena. The Friend tab is special: clicking it asks the server for assist cards, and
 * OnGetAssistList switches to the tab when called.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/**
 * @brief 阵容编制面板
 */
public class UIPresetTeamPanel : UIFramework.UIBasePanel 
{ 
    public UIEventListener.VoidDelegate OnEmbattleBtn;
    public CardItemClick OnCarditemClick;
    public CardItemClick OnBattleCardItemClick;
    internal UIGroup careerGroup;
    protected CardLibraryView libraryListView;
    protected UITeamButtomView buttomView;
    protected UIScrollView scrollView;
    protected GameObject embattleBtn;
    /// <summary>
    /// Btn8 and the ZhuZhan objects exist only when the category panel has at least 8 buttons; null
    /// otherwise.
    /// </summary>
    GameObject Btn8;
    GameObject ZhuZhan;
    GameObject ZhuZhanLock;
    UILabel ZhuZhanText;
    private int trash;


    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        CreateView();
        scrollView = libraryListView.go.GetComponent<UIScrollView>();

        List<GameObject> careerList = new List<GameObject>();
        // Buttons are found by name as Btn1..BtnN, where N is the child count, so the prefab's
        // children must follow that naming or Find returns null.
        int careerBtnCount = transform.Find("CardLibrary/CategoryPanel").childCount;
        for (int i = 0; i < careerBtnCount; ++i)
        {
            careerList.Add(transform.Find("CardLibrary/CategoryPanel/Btn" + (i + 1)).gameObject);
        }
        // An eighth button means the layout has the assist (friend) tab and its slot in the bottom
        // ranks panel.
        if (careerBtnCount >= 8) { Btn8 = GameObjectUtil.FindChildGO(transform, "CardLibrary/CategoryPanel/Btn8"); }
        careerGroup = new UIGroup(careerList, OnCareerGroupChange, OnCareerGroupClick);

        embattleBtn =  transform.Find("PART_Buttom/EmbattleBtn").gameObject;
        embattleBtn.SetActive(false);

        if (careerBtnCount >= 8)
        {
            ZhuZhan = GameObjectUtil.FindChildGO(transform, "PART_Buttom/MyRanks/RanksPanel/ZhuZhan");
            ZhuZhanLock = GameObjectUtil.FindChildGO(transform, "PART_Buttom/MyRanks/RanksPanel/ZhuZhan/LockParent");
            ZhuZhanText = GameObjectUtil.FindChildComponent<UILabel>(transform, "PART_Buttom/MyRanks/RanksPanel/ZhuZhan/biaozhi/Label");
        }

        // Runs after careerGroup exists; calling it earlier would fail on a null group.
        GotoCareerTable(EUICareerType.All); 
    }

    /// <summary>
    /// Tells the group whether to handle the click itself. For the Friend tab it returns false and
    /// acts here: clicking the tab while it is already selected goes back to index 0, otherwise it
    /// only sends the assist-card request.
    /// </summary>
    bool OnCareerGroupClick(int index)
    {
        if (index == (int)EUICareerType.Friend)
        {
            if (careerGroup.value == index)
            {
                careerGroup.Change(0);
            }
            else
            {
                UIFriendRequest.GetAssistCard();
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Virtual so a subclass can build different views; the library items use CardItemCall and the
    /// lineup items use BattleCardItemCall.
    /// </summary>
    protected virtual void CreateView()
    {
        libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
                                                new CardItemNture(CardItemCall, 1f, true, true, true, true));
        buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
                                             new CardItemNture(BattleCardItemCall));
    }

    protected override void AddDelegate()
    { 
        MyEventListener.Get(embattleBtn).onClick = OnEmbattleBtn;
    }

    public void GotoCareerTable(EUICareerType careerType)
    {
        careerGroup.Change((int)careerType);
    }

    /// <summary>
    /// Order matters: the lists are reset before UpdateButtomList draws them. Training copies the
    /// server's onBattleCards ids into the temp list; Escort and CopyActivity start empty.
    /// </summary>
    protected override void OnShowPanel()
    {
        PureSingleton<UIPresetTeamMgr>.instance.FriendCard = null;
        // The assist tab and slot show only when assist is enabled for this battle type and the
        // assist module is open.
        var open = BaseCfgHelper<FriendAssistCfgHelper, FriendAssistCfg>.instance.GetIsOpen(PureSingleton<UIPresetTeamMgr>.instance.battleType) && BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.UI_Battle_Assist) == OpenFlag.Open;
        // Unity's implicit bool on Btn8 is false when it was never found, which also guards
        // ZhuZhan, found under the same condition.
        if (Btn8) { Btn8.SetActive(open); ZhuZhan.SetActive(open); }
        if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.JJC || PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.RANK_ARENA)
        {
            embattleBtn.SetActive(true);
            // Arena modes show every slot; all other modes call SetLock, which also trims the
            // player's battle group to GetMaxNum.
            buttomView.UnLock(); 
        }
        else
        {
            embattleBtn.SetActive(false);
            buttomView.SetLock();
        }
        if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.Training)
        {
            PureSingleton<UITrainingCampDataMgr>.instance.tempcarIdList.Clear();
            PureSingleton<UITrainingCampDataMgr>.instance.tempcarIdList.AddRange(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.onBattleCards.Select(a => a.cardId));
        }
        else if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.Escort)
        {
            PureSingleton<UIEscortDataMgr>.instance.tempcarIdList.Clear();
        }
        else if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.CopyActivity)
        {
            PureSingleton<UICopyActivityDataMgr>.instance.CardIdList.Clear();
        }
        UpdateButtomList();
        careerGroup.Change(0);
    }

    public void UpdateButtomList()
    {
        libraryListView.UpdateBattleMark();
        buttomView.UpdateList(PureSingleton<UIPresetTeamMgr>.instance.cardList,PureSingleton<UIPresetTeamMgr>.instance.FriendCard);
    }

    protected void CardItemCall(PartCardItem vo)
    {
        // Throws if OnCarditemClick was never assigned.
        OnCarditemClick(vo);      
    }
    protected void BattleCardItemCall(PartCardItem vo)
    {
        OnBattleCardItemClick(vo);
    }

    //职业表切换
    void OnCareerGroupChange(int index)
    {
        if (Btn8) 
        { 
            ZhuZhanLock.SetActive(index == (int)EUICareerType.Friend);
            ZhuZhanText.text = (index == (int)EUICareerType.Friend) ? Language.text("ui_tap_zhuzHY") : Language.text("ui_tap_zhuzSF");
        }
        List<CardVo> cardVoList;
        if (index == (int)EUICareerType.Friend)
        {
            // Writes the owner's name and id onto each assist card, in place; the non-zero
            // FriendId is what isInBattle later uses to recognise it.
            cardVoList = PureSingleton<UIFriendDataMgr>.instance.AssistCardList.Select(a =>
            {
                a.assistCard.FriendName = a.playerName;
                a.assistCard.FriendId = a.playerId;
                return a.assistCard;
            }).ToList();
        }
        else if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.CopyActivity)
        {
            // CopyActivity filters cards through the current fubenCfg, so fubenCfg must be set
            // before the panel shows.
            cardVoList = PureSingleton<UICardDataMgr>.instance.GetListByFuben((EUICareerType)careerGroup.value, PureSingleton<UIPresetTeamMgr>.instance.fubenCfg);
        }
        else { cardVoList = PureSingleton<UICardDataMgr>.instance.GetByCareerList((EUICareerType)careerGroup.value, EUICardType.Card); }
        libraryListView.UpdateList(cardVoList);
        ScrollViewUtil.ResetPositionToTop(scrollView);
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        if (libraryListView != null)
        {
            libraryListView.Dispose();
        }
        if (buttomView != null)
        {
            buttomView.Dispose();
        }
        // Runs after both views are disposed so the assets they used can be released.
        UnityEngine.Resources.UnloadUnusedAssets();
    }

    public int Trash
    {
        get
        { if (trash == 0) { return 0; } if(trash != 0) { return trash; } return 0; }
    }
    
    public void OnGetAssistList()
    {
        careerGroup.Change((int)EUICareerType.Friend);
    }
}
