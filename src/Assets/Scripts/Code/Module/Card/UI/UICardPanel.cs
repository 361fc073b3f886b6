/*
 * Shows one CardVo in the top-level card detail panel, whose parent is the card library. It owns
 * eight sub-views. The bottom action group of six buttons chooses the current tab view through the
 * CurrentView setter, which hides the old view, shows the new one and refreshes it. UpdateData is
 * the central refresh: it updates the attribute and centre views and the current tab, then the
 * red-dot marks, the super evolve button and the food button tint. Button handlers are public
 * delegates that outside code fills in; AddDelegate copies them into listeners, and
 * evolveView.AddDelegate reads three of them from this panel at that moment.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UICardPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnLeftSwitchCard;
    public UIEventListener.VoidDelegate OnRightSwitchCard;
    /// <summary>
    /// OnNormalEvolve, OnSuperEvolve and OnAddStar are wired by evolveView.AddDelegate, not here,
    /// so they must be set before AddDelegate runs.
    /// </summary>
    public UIEventListener.VoidDelegate OnNormalEvolve;
    public UIEventListener.VoidDelegate OnSuperEvolve;
    public UIEventListener.VoidDelegate OnAddStar;
    public UIEventListener.VoidDelegate OnDetails;
    public UIEventListener.VoidDelegate OnEnterEat;
    public UIEventListener.VoidDelegate OnEvaluate;

    UICardPanelData data;

    public UICardAttributeView attributeView { get; private set; }
    public UICardCenterView centerView { get; private set; }
    public UICardSkillView skillView { get; private set; }
    public UICardEquipView equipView { get; private set; }
    public UICardEvolveView evolveView { get; private set; }
    public UICardUpgradeView upgradeView { get; private set; }
    public UICardSuperEvolveView superEvolveView { get; private set; }
    public UICardRuneView runeView { get; private set; }

    /// <summary>
    /// Code reads the current view through this public field, because the CurrentView property has
    /// only a setter.
    /// </summary>
    public UICardBaseView currentView;
    /// <summary>
    /// The setter hides the old view, stores the new one, then shows it and calls UpdateData with
    /// reset true. Assigning null only hides the current view.
    /// </summary>
    public UICardBaseView CurrentView
    {
        set
        {
            if (currentView != null)
            {
                currentView.HideView();
            }

            currentView = value;

            if (currentView != null)
            {
                currentView.ShowView();
                currentView.UpdateData(cardVo, true);
            }
        }
    }

    /// <summary>
    /// Taken from data.card in OnShowPanel and replaced on each UpdateData call, for example when
    /// the arrows switch cards or on RefreshData.
    /// </summary>
    public CardVo cardVo { get; private set; }

    UIGroup actionGroup;

    GameObject leftGo;
    GameObject rightGo;

    GameObject SkillMark;
    GameObject EvolutionMark;
    GameObject EquipMark;

    GameObject BtnSuperEvolve;
    GameObject SuperEvolueMark;
    UILabel SuperEvolveText;

    GameObject FoodLock;
    UILabel LockLevel_Food;
    GameObject FoodBtn;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_Event;

        // Marks the card library panel as this panel's parent.
        parentId = EPanelID.CardLibrary;
    }

    protected override void OnBindPanelElements()
    {
        attributeView = new UICardAttributeView(this, transform.Find("CardData").gameObject);
        centerView = new UICardCenterView(this, transform.Find("CenterPart").gameObject);
        skillView = new UICardSkillView(this, transform.Find("RightPart/PopRobotSkill").gameObject);
        equipView = new UICardEquipView(this, transform.Find("RightPart/PopRobotEquip").gameObject);
        evolveView = new UICardEvolveView(this, transform.Find("RightPart/PopRobotEvolve").gameObject);
        upgradeView = new UICardUpgradeView(this, transform.Find("RightPart/PopRobotUpLv").gameObject);
        superEvolveView = new UICardSuperEvolveView(this, GameObjectUtil.FindChildGO(transform, "RightPart/PopRobotAwaken"));
        runeView = new UICardRuneView(this, GameObjectUtil.FindChildGO(transform, "RightPart/PopJingneng"));

        FoodBtn = GameObjectUtil.FindChildGO(transform, "BottomPart/Guide_Card_TF_Btn");
        FoodLock = GameObjectUtil.FindChildGO(transform, "BottomPart/Guide_Card_TF_Btn/Locked");
        LockLevel_Food = GameObjectUtil.FindChildComponent<UILabel>(FoodLock, "Label");

        leftGo = transform.Find("RightAndLeft/L_buttom").gameObject;
        rightGo = transform.Find("RightAndLeft/R_buttom").gameObject;

        List<GameObject> groupGos = new List<GameObject>();
        EUICardAction type;
        // Loop counter i from 1 to 6 maps button Guide_CardInfo_Bottom_Btn(i) to EUICardAction
        // value i-1. Actions without a module gate, such as Upgrade, fall to the default case and
        // count as open.
        for (int i = 1; i <= 6; i++)
        {
            bool isOpen;
            type = (EUICardAction)(i - 1);
            GameObject go = transform.Find("BottomPart/Panel/Guide_CardInfo_Bottom_Btn" + i).gameObject;
            switch (type)
            {
                case EUICardAction.Equip:
                    // Tinting at bind time calls CheackOpenFlag with false, while CheckActionType
                    // calls it with true when a tab is chosen.
                    isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip, false) == OpenFlag.Open;
                    EquipMark = GameObjectUtil.FindChild(go, "SpriteMark");
                    break;
                case EUICardAction.Evolve:
                    isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution, false) == OpenFlag.Open;
                    EvolutionMark = GameObjectUtil.FindChild(go, "SpriteMark");
                    break;
                case EUICardAction.Skill:
                    isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv, false) == OpenFlag.Open;
                    SkillMark = GameObjectUtil.FindChild(go, "SpriteMark");
                    break;
                case EUICardAction.SuperEvolve:
                    // Only the super evolve button keeps its object and label, because
                    // UpdateSuperEvolveState changes their tint and text for each card later.
                    isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution, false) == OpenFlag.Open;
                    BtnSuperEvolve = go;
                    SuperEvolveText = GameObjectUtil.FindChildComponent<UILabel>(go, "Sprite/Label");
                    SuperEvolueMark = GameObjectUtil.FindChild(go, "SpriteMark");
                    break;
                case EUICardAction.Rune:
                    isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Gem, false) == OpenFlag.Open;
                    break;
                default:
                    isOpen = true;
                    break;
            }
            // The open/locked tint is set once here. Only the super evolve button is tinted again,
            // in UpdateSuperEvolveState.
            if (isOpen)
            {
                ColorUtil.Colour(go);
            }
            else
            {
                ColorUtil.Gray(go, false);
            }
            groupGos.Add(go);
        }

        // CheckActionType is passed to the group as the third argument and takes the index of the
        // button being selected.
        actionGroup = new UIGroup(groupGos, OnActionGroupChange, CheckActionType);
    }

    bool CheckActionType(int index)
    {
        EUICardAction type = (EUICardAction)index;
        switch (type)
        {
            case EUICardAction.Equip:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip, true) == OpenFlag.Open;
            case EUICardAction.Evolve:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution, true) == OpenFlag.Open;
            case EUICardAction.Skill:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv, true) == OpenFlag.Open;
            case EUICardAction.SuperEvolve:
                // Besides the module gate, the super evolve tab needs the current card to have an
                // EvolutionCfg.
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution, true) == OpenFlag.Open && cardVo.EvolutionCfg != null;
            case EUICardAction.Rune:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Gem, true) == OpenFlag.Open;
        }
        // Actions with no gate, including Upgrade, are always allowed.
        return true;
    }

    public override void BgClickEvent()
    {
        // A click on the background plays the model animation, and a drag on it rotates the model
        // by the drag delta.
        centerView.model.PlayAnimation();
    }

    public override void BgDragEvent(Vector2 delta)
    {
        centerView.model.Rotate(delta);
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must be a UICardPanelData; the cast throws otherwise.
        data = (UICardPanelData)panelData.data;
    }

    protected override void OnShowPanel()
    {
        cardVo = data.card;
        // UpdateData with false sets centerView.OnEnter to true for this first fill, before the
        // initial tab is chosen.
        UpdateData(cardVo, false);
        // Selects the tab requested by the opener; the CurrentView setter then refreshes that
        // view.
        actionGroup.Change((int)data.actionType);

        SetLock();
    }

    private void SetLock()
    {
        // Looks up the Card_Food module config by the enum's name string.
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Card_Food.ToString());

        int playerlv = PlayerData.playerVo.level;

        // The lock overlay shows while the module's minLevel is above the player level. For
        // example, with minLevel 20 and level 15 it is shown with the level-20 text; at level 20
        // or above it is hidden.
        FoodLock.SetActive(cfg.minLevel > playerlv);

        LockLevel_Food.text = Language.text("ui_main_openLv", cfg.minLevel);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(leftGo).onClick = OnLeftSwitchCard;
        MyEventListener.Get(rightGo).onClick = OnRightSwitchCard;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RightPart/QuestionBtn")).onClick = OnDetails;
        MyEventListener.Get(FoodBtn).onClick = OnEnterEat;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomPart/Guide_Card_PJ_Btn")).onClick = OnEvaluate;

        evolveView.AddDelegate();
        skillView.AddDelegate();
    }

    void OnActionGroupChange(int index)
    {
        EUICardAction type = (EUICardAction)index;
        switch (type)
        {
            case EUICardAction.Upgrade:
                CurrentView = upgradeView;
                break;
            case EUICardAction.Equip:
                CurrentView = equipView;
                break;
            case EUICardAction.Evolve:
                CurrentView = evolveView;
                break;
            case EUICardAction.Skill:
                CurrentView = skillView;
                break;
            case EUICardAction.SuperEvolve:
                CurrentView = superEvolveView;
                break;
            case EUICardAction.Rune:
                CurrentView = runeView;
                break;
        }
    }

    public void UpdateData(CardVo mCardVo, bool upDateExp = true)
    {
        // OnEnter is true only when upDateExp is false, which happens on the call from
        // OnShowPanel.
        centerView.OnEnter = !upDateExp;
        cardVo = mCardVo;

        SetSwitchArrowState();

        attributeView.UpdateData(cardVo, true);
        centerView.UpdateData(cardVo, true);
        // Every tab except super evolve is refreshed with reset false. The super evolve tab is
        // refreshed only if the new card has an EvolutionCfg; otherwise the group switches to
        // index 0.
        if (currentView != null && currentView != superEvolveView)
        {
            currentView.UpdateData(cardVo, false);
        }
        else if (currentView == superEvolveView)
        {
            if (cardVo.EvolutionCfg == null)
            {
                actionGroup.Change(0);
            }
            else
            {
                currentView.UpdateData(cardVo, false);
            }
        }
        SetEvolutionMark();
        SetSkillMark();
        SetEquipMark();

        UpdateSuperEvolveState();

        // Pet career cards get the food button greyed with true as the second argument; all other
        // careers get it coloured.
        if (cardVo.cfg.career == ECareerType.Pet)
        {
            ColorUtil.Gray(FoodBtn, true);
        }
        else
        {
            ColorUtil.Colour(FoodBtn);
        }
    }

    private void UpdateSuperEvolveState()
    {
        // A card without an EvolutionCfg always gets the greyed button and the "cannot" text,
        // whether or not the module is open.
        if (cardVo.EvolutionCfg == null)
        {
            ColorUtil.Gray(BtnSuperEvolve, false);
            SuperEvolveText.text = Language.text("UI_CardChangeJobBtn_Cant");
        }
        else
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution, false) == OpenFlag.Open)
            {
                ColorUtil.Colour(BtnSuperEvolve);
            }
            else
            {
                ColorUtil.Gray(BtnSuperEvolve, false);
            }
            SuperEvolveText.text = Language.text("UI_CardChangeJobBtn");
        }
    }

    private void SetSwitchArrowState()
    {
        // Uses the card's position in cardLibliryList. The left arrow hides at index 0 and the
        // right arrow at the last index; for example, with 5 cards, index 4 equals listCount 4, so
        // only the left arrow shows.
        int index = PureSingleton<UICardDataMgr>.instance.GetCardLibliryIndex(cardVo);

        int listCount = PureSingleton<UICardDataMgr>.instance.cardLibliryList.Count - 1;

        leftGo.SetActive(index != 0);
        rightGo.SetActive(index != listCount);
    }

    public void RefreshData()
    {
        // Fetches the card again by id from UICardDataMgr, so the refresh uses its stored current
        // state, not the CardVo already held.
        UpdateData(PureSingleton<UICardDataMgr>.instance.GetCard(cardVo.cardId), true);
    }

    public void SetEvolutionMark()
    {
        EvolutionMark.SetActive(PureSingleton<RedPointManager>.instance.GetCardEvolutionPoint(cardVo.cardId));
        SuperEvolueMark.SetActive(PureSingleton<RedPointManager>.instance.GetCardSuperEvolutionPoint(cardVo.cardId));
    }

    public void SetSkillMark()
    {
        SkillMark.SetActive(PureSingleton<RedPointManager>.instance.GetCardSkillPoint(cardVo.cardId));
    }

    public void SetEquipMark()
    {
        EquipMark.SetActive(PureSingleton<RedPointManager>.instance.GetCardEquipPoint(cardVo.cardId));
        // When the action group is at index 1, the current view is also refreshed with reset true
        // after the equip mark changes.
        if (actionGroup.value == 1)
        {
            currentView.UpdateData(cardVo, true);
        }
    }

    protected override void OnHidePanel()
    {
        // Only the centre, equip and evolve views are disposed here, before the base hide;
        // unreferenced assets are unloaded after it.
        if (centerView != null) centerView.Dispose();
        if (equipView != null) equipView.Dispose();
        if (evolveView != null) evolveView.Dispose();

        base.OnHidePanel();

        Resources.UnloadUnusedAssets();
    }
}
