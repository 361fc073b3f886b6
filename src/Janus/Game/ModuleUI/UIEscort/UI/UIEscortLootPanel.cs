/*
 * Loot preview for one enemy convoy passed in through panelData. OnShowPanel shows the target car,
 * the reward still on it and its currency icon, the owner's icon, name and level, and the summed
 * fighting power of the enemy cards. SetFightCard mirrors UIEscortDataMgr.LootCardList into a pool
 * of card items and shows their summed power. It is internal so that it can run again whenever the
 * chosen cards change.
 */
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;

public class UIEscortLootPanel : UIBasePanel
{

    [HideInInspector]
    internal UIEscortNetVo.GameConvoySVo data;

    /// <summary>
    /// Display options shared by every card item this panel creates. They are built once in
    /// OnBindPanelElements.
    /// </summary>
    CardItemNture nture;


    private UIEscortCarItem Target;
    private UISprite MoneyIcon;
    private UILabel MoneyNum;

    private UITexture otherIcon;
    private UILabel otherName;
    private UILabel otherLevel;
    private UILabel otherFightForce;

    /// <summary>
    /// Pool of card items. It only grows, and surplus items are hidden instead of removed.
    /// </summary>
    private List<PartCardItem> myCardList = new List<PartCardItem>();
    private UIGrid myCardGrid;
    private UILabel myFightForce;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        Target = new UIEscortCarItem(GameObjectUtil.FindChildGO(transform, "TargetPanel/Grid/PART_HusongChe"));
        MoneyIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "TargetPanel/Expect/CoinIcon");
        MoneyNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "TargetPanel/Expect/Num");

        otherIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "Enemy/DIPlayer/PlayerIcon");
        otherName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Enemy/DIPlayer/NameLabel");
        otherLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Enemy/DIPlayer/LvLabel");
        otherFightForce = GameObjectUtil.FindChildComponent<UILabel>(transform, "Enemy/FightLabel/Label");

        myCardGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Our/Grid");
        myFightForce = GameObjectUtil.FindChildComponent<UILabel>(transform, "Our/FightLabel/Label");

        nture = new CardItemNture(null, 1f, false, false, false, false, false, false, false, false);
    }

    public UIEventListener.VoidDelegate OnSet;
    public UIEventListener.VoidDelegate OnStart;
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Our/SetBtn")).onClick = OnSet;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "StarHusong")).onClick = OnStart;
    }

    public override void InitData(PanelData panelData)
    {
        // The as cast yields null for any other type, and OnShowPanel reads data without a check,
        // so the caller must pass a GameConvoySVo.
        data = panelData.data as UIEscortNetVo.GameConvoySVo;
    }

    protected override void OnShowPanel()
    {
        Target.UpdateItem(data, false);
        // The config's itemId is cast to MoneyType to choose the currency icon.
        MoneyIcon.spriteName = UIShopUtil.GetIconName((MoneyType)data.Cfg.itemId);
        // Shows restNum, the amount of reward still left on that convoy.
        MoneyNum.text = data.restNum.ToString();

        otherIcon.mainTexture = AssetMgr.LoadIcon(data.playerInfo.icon);
        otherName.text = data.playerInfo.name;
        otherLevel.text = Language.text("ui_friend_level", data.playerInfo.level);

        // Sums the fighting power of all enemy cards: 1200 + 800 + 500 shows 2500. An empty list
        // shows 0.
        otherFightForce.text = data.cardList.Sum(a => a.fighting).ToString();


        SetFightCard();
    }

    internal void SetFightCard()
    {
        int myCardCount = PureSingleton<UIEscortDataMgr>.instance.LootCardList.Count;
        // Creates only the missing items; existing items are reused.
        for (int i = myCardList.Count; i < myCardCount; i++)
        {
            myCardList.Add(CardItemUtil.GetCardItem(myCardGrid.gameObject, nture));
        }

        // Walks the whole pool. With 5 items and 3 chosen cards, slots 0 to 2 are filled and slots
        // 3 and 4 are hidden.
        for (int i = myCardList.Count, k = 0; k < i; k++)
        {
            if (k >= myCardCount)
            {
                myCardList[k].go.SetActive(false);
            }
            else
            {
                myCardList[k].go.SetActive(true);
                myCardList[k].UpdateItem(PureSingleton<UIEscortDataMgr>.instance.LootCardList[k]);
            }
        }
        // Makes the grid lay out again, because the number of visible items may have changed.
        myCardGrid.repositionNow = true;
        myFightForce.text = PureSingleton<UIEscortDataMgr>.instance.LootCardList.Sum(a => a.fighting).ToString();
    }
}
