/*
 * Shows a card's thirteen stats as text labels on a card panel sub-view. The labels are bound
 * once, from "Stat/Value" children of the root object, while the base constructor runs. A refresh
 * through the base UpdateData(CardVo) shows either the card's config values or its live values.
 * UpdateData(CardCfg) shows config values without needing a card at all.
 */
using UnityEngine;
using System.Globalization;
public class UICardAttributeView : UICardBaseView
{
    private UILabel hpLabel;

    private UILabel mpLabel;

    private UILabel patkLabel;

    private UILabel matkLabel;

    private UILabel movementLabel;

    private UILabel jumpLabel;

    private UILabel speedLabel;

    private UILabel evaLabel;

    private UILabel pdefLabel;

    private UILabel mdefLabel;

    private UILabel hitLabel;

    /// <summary>
    /// 暴击
    /// </summary>
    private UILabel criLabel;
    /// <summary>
    /// 防爆击
    /// </summary>
    private UILabel pcriLabel;

    public UICardAttributeView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    /// <summary>
    /// Runs from the base constructor, so the labels exist before any UpdateData call. Each child
    /// path must exist under go.
    /// </summary>
    protected override void OnBindPanelElements()
    {
        hpLabel = go.transform.Find("HP/Value").GetComponent<UILabel>();
        mpLabel = go.transform.Find("MP/Value").GetComponent<UILabel>();
        patkLabel = go.transform.Find("PATK/Value").GetComponent<UILabel>();
        matkLabel = go.transform.Find("MATK/Value").GetComponent<UILabel>();
        movementLabel = go.transform.Find("MOV/Value").GetComponent<UILabel>();
        jumpLabel = go.transform.Find("JUM/Value").GetComponent<UILabel>();
        speedLabel = go.transform.Find("SPE/Value").GetComponent<UILabel>();
        evaLabel = go.transform.Find("EVA/Value").GetComponent<UILabel>();
        pdefLabel = go.transform.Find("PDEF/Value").GetComponent<UILabel>();
        mdefLabel = go.transform.Find("MDEF/Value").GetComponent<UILabel>();
        // The hit value is shown under the DEX node, and resist-critical under RCRI.
        hitLabel = go.transform.Find("DEX/Value").GetComponent<UILabel>();
        // The two critical labels are found through GameObjectUtil.FindChildComponent instead of
        // transform.Find.
        criLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "CRI/Value");
        pcriLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "RCRI/Value");
    }

    protected override void UpdateData(bool wantReset)
    {
        // A card flagged isDecompose shows its CardCfg base stats. Any other card shows the values
        // stored on the CardVo itself.
        if (cardVo.isDecompose)
        {
            CardCfg card = cardVo.cfg;
            hpLabel.text = card.hp.ToString();
            mpLabel.text = card.mp.ToString();
            patkLabel.text = card.patk.ToString();
            matkLabel.text = card.matk.ToString();
            movementLabel.text = card.movement.ToString();
            // Jump is formatted with InvariantCulture, so its decimal mark stays a period whatever
            // the device locale.
            jumpLabel.text = card.jump.ToString(CultureInfo.InvariantCulture);
            speedLabel.text = card.speed.ToString();
            evaLabel.text = card.eva.ToString();
            pdefLabel.text = card.pdef.ToString();
            mdefLabel.text = card.mdef.ToString();
            hitLabel.text = card.hit.ToString();
            criLabel.text = card.critical.ToString();
            pcriLabel.text = card.resistCritical.ToString();
        }
        else
        {
            hpLabel.text = cardVo.hp.ToString();
            mpLabel.text = cardVo.mp.ToString();
            patkLabel.text = cardVo.patk.ToString();
            matkLabel.text = cardVo.matk.ToString();
            movementLabel.text = cardVo.movement.ToString();
            jumpLabel.text = cardVo.jump.ToString(CultureInfo.InvariantCulture);
            speedLabel.text = cardVo.speed.ToString();
            evaLabel.text = cardVo.eva.ToString();
            pdefLabel.text = cardVo.pdef.ToString();
            mdefLabel.text = cardVo.mdef.ToString();
            hitLabel.text = cardVo.hit.ToString();
            criLabel.text = cardVo.critical.ToString();
            pcriLabel.text = cardVo.resistCritical.ToString();
        }
    }

    /// <summary>
    /// Fills the same labels straight from a config. It needs no CardVo and leaves cardVo
    /// unchanged.
    /// </summary>
    public void UpdateData(CardCfg card)
    {
        hpLabel.text = card.hp.ToString();
        mpLabel.text = card.mp.ToString();
        patkLabel.text = card.patk.ToString();
        matkLabel.text = card.matk.ToString();
        movementLabel.text = card.movement.ToString();
        jumpLabel.text = card.jump.ToString(CultureInfo.InvariantCulture);
        speedLabel.text = card.speed.ToString();
        evaLabel.text = card.eva.ToString();
        pdefLabel.text = card.pdef.ToString();
        mdefLabel.text = card.mdef.ToString();
        hitLabel.text = card.hit.ToString();
        criLabel.text = card.critical.ToString();
        pcriLabel.text = card.resistCritical.ToString();
    }



}
