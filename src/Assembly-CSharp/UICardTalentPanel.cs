/*
 * Drives the card talent feeding panel. It shows the card's name, fight force, portrait and talent
 * level, lists the bag's food in a looping grid, previews and animates taste gains, and plays feel
 * and level-up effects. Clicking a food item clears the other selections and selects that item.
 * OnItemSelect then looks up the item's food config to preview its gains and enable the feed
 * button. The OnClose and OnUse delegates are copied into the button listeners when AddDelegate
 * runs, so later changes to those fields don't reach the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;

public class UICardTalentPanel : BagSelectBase
{
    /// <summary>
    /// Set from the panel data in InitData, and replaced by a fresh copy from UICardDataMgr when
    /// RefreshCardData(true) runs.
    /// </summary>
    internal CardVo card;
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnUse;
    private UILabel CardName;
    private UILabel FightForce;
    private UITexture CardImage;
    private UILabel TalentLevel;
    private UnityEngine.GameObject AddLabel_GO;
    private UILabel AddLabel;
    private UnityEngine.GameObject LvUpFX;
    private UnityEngine.GameObject BtnFeed;
    private UnityEngine.GameObject Normal;
    /// <summary>
    /// Each feel object's tweeners are cached so that EatFeel can restart them.
    /// </summary>
    private UITweener[] NormalTween;
    private UnityEngine.GameObject Like;
    private UITweener[] LikeTween;
    private UnityEngine.GameObject Hate;
    private UITweener[] HateTween;
    private UICardTalentAttributeView attributeView;
    private LoopGrid<UIBagItem> FoodGrid;

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "Closebtn")).onClick = this.OnClose;
        MyEventListener.Get(this.BtnFeed).onClick = this.OnUse;
    }

    /// <summary>
    /// feelID is cast to FeelType, and only the matching feel object is shown, with its tweens
    /// reset and played from the start so that repeated feeds replay the animation. A value that
    /// matches no case hides all three objects but still runs the taste gain effect.
    /// </summary>
    public void EatFeel(int feelID, int itemID)
    {
        FeelType type = (FeelType) feelID;
        this.Like.SetActive(type == FeelType.Like);
        this.Normal.SetActive(type == FeelType.Normal);
        this.Hate.SetActive(type == FeelType.Hate);
        switch (type)
        {
            case FeelType.Normal:
                Array.ForEach<UITweener>(this.NormalTween, a => {
                    a.ResetToBeginning();
                    a.PlayForward();
                });
                break;

            case FeelType.Like:
                Array.ForEach<UITweener>(this.LikeTween, a => {
                    a.ResetToBeginning();
                    a.PlayForward();
                });
                break;

            case FeelType.Hate:
                Array.ForEach<UITweener>(this.HateTween, a => {
                    a.ResetToBeginning();
                    a.PlayForward();
                });
                break;
        }
        this.SetAddEffect(feelID, itemID);
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // The as cast yields null when the data is not a CardVo.
        this.card = panelData.data as CardVo;
    }

    protected override void InitPanelProperty()
    {
        base.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        base.m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    private void OnItemClick(UIBagItem bagitem)
    {
        // Clearing every item first keeps at most one food item selected.
        this.SetAllNotSelect();
        bagitem.SetSelected(true);
    }

    public void OnItemSelect()
    {
        // base.Onselect must be non-null here. A food with no FoodCfg clears the previews through
        // SetAdd(null) and leaves the feed button unchanged.
        FoodCfg cfg = BaseCfgHelper<FoodCfgHelper, FoodCfg>.instance.GetCfg(base.Onselect.Cfg.id);
        this.attributeView.SetAdd(cfg);
        if (cfg != null)
        {
            ColorUtil.Colour(this.BtnFeed);
        }
    }

    protected override void OnBindPanelElements()
    {
        this.CardName = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Jiuguan/Title/CardName");
        this.FightForce = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Jiuguan/Title/Label");
        this.CardImage = GameObjectUtil.FindChildComponent<UITexture>(base.transform, "Jiuguan/CardImage");
        this.TalentLevel = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Jiuguan/Talent/ProjnameLabel");
        this.AddLabel_GO = GameObjectUtil.FindChildGO(base.transform, "Jiuguan/Talent/AddLabel");
        this.AddLabel = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Jiuguan/Talent/AddLabel/Value");
        this.LvUpFX = GameObjectUtil.FindChildGO(base.transform, "Jiuguan/Talent/LvUpFX");
        this.BtnFeed = GameObjectUtil.FindChildGO(base.transform, "Guide_CardTalent_Feed");
        this.Normal = GameObjectUtil.FindChildGO(base.transform, "Jiuguan/Feel/Normal");
        this.NormalTween = this.Normal.GetComponents<UITweener>();
        this.Like = GameObjectUtil.FindChildGO(base.transform, "Jiuguan/Feel/Like");
        this.LikeTween = this.Like.GetComponents<UITweener>();
        this.Hate = GameObjectUtil.FindChildGO(base.transform, "Jiuguan/Feel/Hate");
        this.HateTween = this.Hate.GetComponents<UITweener>();
        this.attributeView = new UICardTalentAttributeView(GameObjectUtil.FindChildGO(base.transform, "CardData"));
        this.FoodGrid = new LoopGrid<UIBagItem>(GameObjectUtil.FindChildGO(base.transform, "MyFoodPanel/Grid"), "UI_Bag/PART_Item", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "MyFoodPanel"), null, null);
        // Routes each bag item's click to OnItemClick and passes this panel to the item.
        BagItemNture data = new BagItemNture(new BagItemClick(this.OnItemClick), 1f, true, false, true, this, true, new Vector2());
        this.FoodGrid.SetInitArgs(new object[] { data });
        this.FoodGrid.SetGridMessage(103f, 100f, 10);
    }

    protected override void OnShowPanel()
    {
        // Each showing resets the selection, grays the feed button and hides the feel and level-up
        // effects, so nothing carries over from the previous showing.
        this.SetAllNotSelect();
        base.Onselect = null;
        base.OnSelectCfg = null;
        ColorUtil.Gray(this.BtnFeed, true);
        this.RefreshCardData(false);
        this.Normal.SetActive(false);
        this.Like.SetActive(false);
        this.Hate.SetActive(false);
        this.LvUpFX.SetActive(false);
        this.attributeView.HideAllEffect();
    }

    public void RefreshCardData(bool refresh = false)
    {
        if (refresh)
        {
            // Reloads the card by id to pick up its new talent and taste values.
            this.card = PureSingleton<UICardDataMgr>.instance.GetCard(this.card.cardId);
        }
        // The bonus label uses the sweet entry for the current talent level and is hidden when
        // that bonus is zero.
        EatFoodCfg cfg = BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>.instance.GetCfg(this.card.talent, FoodType.sweet, this.card.cfg.career);
        this.CardName.text = this.card.cfg.name;
        this.FightForce.text = this.card.fighting.ToString();
        this.CardImage.mainTexture = AssetMgr.LoadIcon(this.card.cfg.halfBody);
        this.TalentLevel.text = Language.text("ui_card_talent_level", new object[] { this.card.talent });
        this.AddLabel_GO.SetActive(cfg.addAttrValue != 0);
        this.AddLabel.text = EquipUtil.GetAttributeName(cfg.addAttrType) + "+" + cfg.addAttrValue;
        this.attributeView.UpdateView(this.card);
        List<GoodsSVo> list = PureSingleton<UIBagDataMgr>.instance.GetFood();
        // Rebuilding the food list drops any selection, so the selection fields are cleared and
        // the feed button is grayed to match.
        base.Onselect = null;
        base.OnSelectCfg = null;
        ColorUtil.Gray(this.BtnFeed, true);
        this.FoodGrid.ResetData((from a in list select (object) new UIBagItemData(a)).ToList<object>(), false);
        // On a reload, a talent above 1 with all four taste values at zero plays the level-up
        // effect. The object is turned off and then on so that the effect restarts even if it was
        // already active.
        if (refresh && ((((this.card.talent > 1) && (this.card.sweet == 0)) && ((this.card.crisp == 0) && (this.card.delicious == 0))) && (this.card.pungent == 0)))
        {
            this.LvUpFX.SetActive(false);
            this.LvUpFX.SetActive(true);
        }
    }

    internal void SetAddEffect(int feelID, int itemID)
    {
        // A missing food config gives null, which the attribute view ignores.
        FoodCfg food = BaseCfgHelper<FoodCfgHelper, FoodCfg>.instance.GetCfg(itemID);
        this.attributeView.SetAddEffect(food, feelID);
    }

    internal void SetAllNotSelect()
    {
        // Clears the selected flag on each item in the grid's item list.
        this.FoodGrid.itemList.ForEach(a => a.IsSelected = false);
    }
}
