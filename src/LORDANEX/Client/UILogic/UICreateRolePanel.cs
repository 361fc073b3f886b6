/*
 * The role-creation screen. The panel shows a name input and one card preview. The logic holds the
 * list of Common-type cards and the current index. On init it fills in a random name and shows the
 * first card. Previous and Next move the index with wrap-around, and Create sends the chosen
 * card's id and icon with the trimmed name through UIRoleRequest.CreateRole.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 创建角色：起名（可随机）并选一张初始卡牌
/// </summary>
public class UICreateRolePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnRandomName;
    public UIEventListener.VoidDelegate OnLastCard;
    public UIEventListener.VoidDelegate OnNextCard;
    public UIEventListener.VoidDelegate OnCreate;

    internal UIInput nameInput;
    UILabel cardName;
    UITexture cardIcon;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        nameInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "NameInput");
        cardName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Card/Name");
        cardIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "Card/Icon");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RandomBtn")).onClick = OnRandomName;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LastBtn")).onClick = OnLastCard;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "NextBtn")).onClick = OnNextCard;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CreateBtn")).onClick = OnCreate;
    }

    internal void ShowCard(CardCfg cfg)
    {
        cardName.text = cfg.name;
        // The icon texture is loaded again each time the shown card changes.
        cardIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
    }
}

public class UICreateRoleLogic : UIBaseLogic<UICreateRolePanel>
{
    // 可选的初始卡牌：普通卡
    List<CardCfg> cards;
    int index;

    protected override void InitPanel()
    {
        cards = CardCfgHelper.instance.GetAllCfg().FindAll(a => a.type == ECardType.Common);
        panel.OnRandomName = g => RandomName();
        panel.OnLastCard = g => ShowCard(index - 1);
        panel.OnNextCard = g => ShowCard(index + 1);
        panel.OnCreate = g => UIRoleRequest.CreateRole(cards[index].id, cards[index].icon, panel.nameInput.value.Trim());
        RandomName();
        ShowCard(0);
    }

    // 当前语言的姓、名各随机取一个
    void RandomName()
    {
        List<RandomNameCfg> names = RandomNameCfgHelper.instance.GetByLanguage();
        // The surname and the given name come from two independent picks, so they may come from
        // different rows. The integer Random.Range excludes its upper bound, so each index stays
        // within 0 to Count-1. The list must not be empty.
        panel.nameInput.value = names[Random.Range(0, names.Count)].firstName + names[Random.Range(0, names.Count)].secondName;
    }

    void ShowCard(int i)
    {
        // Adding Count before the modulo keeps a step back from 0 valid. With 5 cards, Last from 0
        // gives (-1+5)%5 = 4, and Next from 4 gives (5+5)%5 = 0. At least one Common card must
        // exist.
        index = (i + cards.Count) % cards.Count;
        panel.ShowCard(cards[index]);
    }
}
