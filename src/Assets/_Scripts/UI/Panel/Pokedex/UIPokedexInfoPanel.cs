/*
 * Card detail panel from the pokedex. InitData stores the CardCfg, and showing the panel renders
 * it through UpdateView. A model view always shows the card, and one of three tab views
 * (introduction, skills, evolution) shows below it. Switching tabs goes through the CurView
 * property, which hides the old tab and renders the new one with curCfg. The arrow and question
 * callbacks are assigned by the logic class and read in AddDelegate, so they must be set before it
 * runs. Background clicks and drags go to the card model.
 */
using UnityEngine;
using UIFramework;


/*
 * 卡牌介绍界面
 */
public class UIPokedexInfoPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnLeftSwitchCard;
    public UIEventListener.VoidDelegate OnRightSwitchCard;
    public UIEventListener.VoidDelegate OnDetails;

    GameObject leftGo;
    GameObject rightGo;

    internal CardCfg curCfg;

    private UIPokedexBaseView curView;

    UIPokedexIntroductionView introductionView;
    UIPokedexSkillView skillView;
    UIPokedexTransferView transferView;
    UIPokedexCardInfoView cardInfoView;
    GameObject TransferBtn;

    /// <summary>
    /// Setting this hides the previous tab and shows the new one with curCfg. Reassigning the same
    /// view hides it and then re-renders it. Assigning null just hides the current tab.
    /// </summary>
    UIPokedexBaseView CurView
    {
        get
        {
            return curView;
        }

        set
        {
            if (curView != null)
            {
                curView.HideView();
            }
            curView = value;
            if (curView != null)
            {
                curView.UpdateView(curCfg);
            }
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.First;
        parentId = EPanelID.Pokedex;
    }

    protected override void OnBindPanelElements()
    {
        introductionView = new UIPokedexIntroductionView(GameObjectUtil.FindChildGO(transform, "3tap/Introduction"));
        skillView = new UIPokedexSkillView(GameObjectUtil.FindChildGO(transform, "3tap/Skills"));
        transferView = new UIPokedexTransferView(GameObjectUtil.FindChildGO(transform, "3tap/Transfer"));

        cardInfoView = new UIPokedexCardInfoView(GameObjectUtil.FindChildGO(transform, "CardIntrodu"));

        TransferBtn = GameObjectUtil.FindChildGO(transform, "3Btn/TransferBtn");

        leftGo = transform.Find("leftBtn").gameObject;
        rightGo = transform.Find("RightBtn").gameObject;
    }

    public override void BgClickEvent()
    {
        // Uses the model created by cardInfoView.UpdateView; OnHidePanel destroys it and sets it
        // to null.
        cardInfoView.CardModel.PlayAnimation();
    }

    public override void BgDragEvent(Vector2 delta)
    {
        cardInfoView.CardModel.Rotate(delta);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "3Btn/IntroductionBtn")).onClick = delegate(GameObject g) {
            CurView = introductionView;
        };

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "3Btn/SkillsBtn")).onClick = delegate(GameObject g) {
            CurView = skillView;

        };

        MyEventListener.Get(TransferBtn).onClick = delegate(GameObject g) {
            // Pet cards cannot open the evolution tab, so the click is ignored.
            if (curCfg.career == ECareerType.Pet)
            {
                return;
            }
            CurView = transferView;
        };

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "QuestionBtn")).onClick = OnDetails;
        // These delegates are read at binding time, so assigning them later does not affect the
        // buttons.
        MyEventListener.Get(leftGo).onClick = OnLeftSwitchCard;
        MyEventListener.Get(rightGo).onClick = OnRightSwitchCard;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // The as-cast leaves curCfg null when the passed data is not a CardCfg.
        curCfg = panelData.data as CardCfg;
    }

    protected override void OnShowPanel()
    {
        UpdateView(curCfg);
    }

    public void UpdateView(CardCfg cfg)
    {
        // curCfg must be set before the arrow state and the tab are updated, since both read it.
        curCfg = cfg;
        SetSwitchArrowState();

        cardInfoView.UpdateView(curCfg);

        // Each card change returns to the introduction tab.
        CurView = introductionView;

        // A zero super_evolution_id means the card has no evolution target, so the button is
        // greyed.
        if (curCfg.super_evolution_id == 0)
        {
            ColorUtil.Gray(TransferBtn, true);
        }
        else
        {
            ColorUtil.Colour(TransferBtn);
        }
    }

    protected override void OnHidePanel()
    {
        // Assigning null hides the active tab, and for the evolution tab this also destroys its
        // model.
        CurView = null;
        cardInfoView.HideView();
    }

    /// <summary>
    /// Hides the left arrow at index 0 and the right arrow at the last index of the current
    /// filtered list. For example, with 3 cards and index 2 only the left arrow shows.
    /// </summary>
    void SetSwitchArrowState()
    {
        int curIndex = PureSingleton<UIPokedexDataMgr>.instance.GetCardLibliryIndex(curCfg);
        int lastIndex = PureSingleton<UIPokedexDataMgr>.instance.cardLibliryList.Count - 1;
        leftGo.SetActive(curIndex != 0);
        rightGo.SetActive(curIndex != lastIndex);
    }
}
