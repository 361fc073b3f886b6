/*
 * Shows one evolution recipe as a secondary panel: two source cards, the target card, a gold cost
 * and three condition lines, all read from a CardEvolutionCfg looked up by the integer id passed
 * in PanelData. OnBindPanelElements finds the widgets under "Condition" and "ThreeCards",
 * AddDelegate wires the confirm and close buttons, and InitData fills everything from config.
 * OnHidePanel disposes the three card items before the base hide and then unloads unreferenced
 * assets.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UICardEvolutionPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies whatever delegate these fields hold at that moment into the button
    /// listeners, so they must be assigned before it runs; assigning them afterwards does not reach
    /// the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnConfirm;
    public UIEventListener.VoidDelegate OnClose;

    private PartCardItem MyCard1;
    private PartCardItem MyCard2;
    private PartCardItem TargetCard;

    private UILabel MyCardName1;
    private UILabel MyCardName2;
    private UILabel TargetCardName;

    private UILabel GoldCost;

    /// <summary>
    /// Holds one label per child of "Condition", each found by the name Cond0, Cond1 and so on;
    /// InitData writes indexes 0 to 2, so at least three such children are needed.
    /// </summary>
    private List<UILabel> Conditions = new List<UILabel>();

    internal int EvolutionID;
    internal CardEvolutionCfg cfg;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Transform condition = transform.Find("Condition");
        for (int i = 0; i < condition.childCount; i++)
        {
            Conditions.Add(condition.Find("Cond" + i).GetComponent<UILabel>());
        }

        Transform threeCards = transform.Find("ThreeCards");

        MyCard1 = new PartCardItem(threeCards.Find("Card1/PART_Card").gameObject);
        MyCardName1 = threeCards.Find("Card1/CardName").GetComponent<UILabel>();

        MyCard2 = new PartCardItem(threeCards.Find("Card2/PART_Card").gameObject);
        MyCardName2 = threeCards.Find("Card2/CardName").GetComponent<UILabel>();

        TargetCard = new PartCardItem(threeCards.Find("Card3/PART_Card").gameObject);
        TargetCardName = threeCards.Find("Card3/CardName").GetComponent<UILabel>();

        GoldCost = transform.Find("GoldCost/GoldCost").GetComponent<UILabel>();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick = OnConfirm;
        MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // panelData.data must be a boxed int here; any other type makes the unboxing cast throw.
        EvolutionID = (int)panelData.data;
        cfg = BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>.instance.GetCfg(EvolutionID);

        // One local is reused for all three lookups: first the owned card at cfg.star, then the
        // copy card at copyCardStar, then the target at starTarget.
        CardCfg card = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cfg.card);

        MyCard1.UpdateItem(card, cfg.star);
        MyCardName1.text = card.name;

        card = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cfg.copyCard);
        MyCard2.UpdateItem(card, cfg.copyCardStar);
        MyCardName2.text = card.name;

        card = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cfg.cardTarget);
        TargetCard.UpdateItem(card, cfg.starTarget);
        TargetCardName.text = card.name;

        GoldCost.text = cfg.gold.ToString();

        Conditions[0].text = CardUtil.GetCondition(cfg.card, cfg.star);
        Conditions[1].text = CardUtil.GetCondition(cfg.copyCard, cfg.copyCardStar);
        // The third condition passes 0 as the card id and the gold amount in the second argument.
        Conditions[2].text = CardUtil.GetCondition(0, cfg.gold);
    }

    protected override void OnHidePanel()
    {
        // The card items are disposed before base.OnHidePanel, and assets are unloaded only after
        // that, so anything the items released can be freed.
        if (MyCard1 != null) MyCard1.Dispose();
        if (MyCard2 != null) MyCard2.Dispose();
        if (TargetCard != null) TargetCard.Dispose();

        base.OnHidePanel();

        Resources.UnloadUnusedAssets();
    }
}
