/*
 * Shows a card's half-body and second portrait, its name, a scrolling description, its linked
 * cards and its attributes, as a secondary panel. InitData accepts either a CardVo, which also
 * fills the attribute view from that card's state, or a bare CardCfg for the catalogue view.
 * OnShowPanel reads the chosen cfg to fill every widget.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UICardIntroduceView : UIBasePanel
{
    public UIEventListener.VoidDelegate OnHide;

    public UICardAttributeView attributeView { get; private set; }

    private CardVo data;
    private CardCfg cfg;

    /// <summary>
    /// Filled from the cfg's halfBody and QiYueIcon icons in OnShowPanel.
    /// </summary>
    UITexture Image2;
    UITexture Image3;
    UILabel CardName;
    UIScrollView DescView;
    UILabel Desc;
    /// <summary>
    /// Holds one item per child of Jiban/Grid, named PART_Card0, PART_Card1 and so on. A cfg with
    /// more Fetters than there are children would index out of range.
    /// </summary>
    List<PartCardItem> FriendCard = new List<PartCardItem>();
    UIGrid Grid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Image2 = GameObjectUtil.FindChildComponent<UITexture>(transform, "BigTexturePanel/Image2");
        Image3 = GameObjectUtil.FindChildComponent<UITexture>(transform, "BigTexturePanel/Image3");

        CardName = GameObjectUtil.FindChildComponent<UILabel>(transform, "introducebk/Title/CardName");

        DescView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "introducebk/Panel");
        Desc = GameObjectUtil.FindChildComponent<UILabel>(transform, "introducebk/Panel/Label");

        Transform tf = transform.Find("introducebk/Jiban/Grid");

        Grid = tf.GetComponent<UIGrid>();

        int num = tf.childCount;

        for (int i = 0; i < num; i++)
        {
            PartCardItem item = new PartCardItem(GameObjectUtil.FindChildGO(tf, "PART_Card" + i));
            FriendCard.Add(item);
        }

        // This attribute view is built with no owning card panel.
        attributeView = new UICardAttributeView(null, GameObjectUtil.FindChildGO(transform, "CardData"));
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Closebtn")).onClick = OnHide;
    }

    public override void InitData(PanelData panelData)
    {
        // If data is neither a CardVo nor a CardCfg, both fields keep the values from the previous
        // show.
        if (panelData.data is CardVo) //如果是卡牌，这是创建当前卡牌界面
        {
            data = panelData.data as CardVo;
            cfg = data.cfg;
        }
        else if (panelData.data is CardCfg)//如果是其他，代表创建卡牌图鉴界面
        {
            data = null;
            cfg = panelData.data as CardCfg;
        }
    }

    protected override void OnShowPanel()
    {
        Image2.mainTexture = AssetMgr.LoadIcon(cfg.halfBody);
        Image3.mainTexture = AssetMgr.LoadIcon(cfg.QiYueIcon);
        CardName.text = cfg.name;

        Desc.text = cfg.description;
        // After the text changes, the label's collider is resized to the new size and the scroll
        // view is put back at the top, so a long description starts from its first line.
        Desc.ResizeCollider();
        ScrollViewUtil.ResetPositionToTop(DescView);

        int num = cfg.Fetters.Count;
        //约定
        for (int i = 0; i < num; i++)
        {
            FriendCard[i].go.SetActive(true);
            // Each linked card is shown at star value 1, whatever the owned state.
            FriendCard[i].UpdateItem(cfg.Fetters[i], 1);
        }
        // Slots past the Fetters count are hidden; for example, with 2 fetters and 4 slots, items
        // 2 and 3 are deactivated.
        num = FriendCard.Count;
        for (int i = cfg.Fetters.Count; i < num; i++)
        {
            FriendCard[i].go.SetActive(false);
        }
        Grid.repositionNow = true;

        //属性
        if (data != null)
        {
            attributeView.UpdateData(data, true);
        }
        else
        {
            // A null data means the panel was opened with a CardCfg, so the attributes come from
            // config alone.
            attributeView.UpdateData(cfg);
        }
    }
}
