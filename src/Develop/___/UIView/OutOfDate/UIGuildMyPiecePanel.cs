/*
 * Secondary panel with two modes, chosen by a bool passed as panel data. In piece mode, the
 * default when no data is given, it lists each distinct piece found in every owned card's cfg.pcs,
 * and a click opens the want panel for that piece. In card mode it lists every owned card with its
 * star. A click there hides the panel and sends an assist-card request for the chosen card.
 */
using UIFramework;
using System.Collections.Generic;

public class UIGuildMyPiecePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    bool isPiece;
    BagItemNture nture;
    LoopGrid<UIBagItem> pieceGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        pieceGrid = new LoopGrid<UIBagItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Bag/PART_Item", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));

        // The item wrapper carries OnItemClick into the grid as init arguments. It is set before
        // any data is loaded.
        nture = new BagItemNture(OnItemClick, 1F);
        pieceGrid.SetInitArgs(nture);
        pieceGrid.SetGridMessage(120, 125f, 5);
    }

    void OnItemClick(UIBagItem bagitem)
    {
        // The mode is read at click time, so it follows the last InitData.
        if (isPiece)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildPieceWant, new UIFramework.PanelData(bagitem.itemCfg));
        }
        else
        {
            Hide();
            // Maps the clicked item's card config id back to the owned card to get the cardId that
            // is sent.
            UIFriendRequest.AssistCard(PureSingleton<UICardDataMgr>.instance.GetCardByCfgID(bagitem.card.id).cardId);
        }
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }
    public override void InitData(PanelData panelData)
    {
        // Missing data means piece mode. Any other data must be a boxed bool, because the cast
        // below unboxes it.
        if (panelData==null||panelData.data==null)
        {
            isPiece = true;
        }
        else
        {
            isPiece = (bool)panelData.data;
        }
    }
    protected override void OnShowPanel()
    {
        List<object> pieceDataList = new List<object>();
        // Records pieces already listed so that a piece shared by several cards appears once. For
        // example, two cards that both list the same piece give one entry.
        List<object> addedPieces = new List<object>();
        List<CardVo> allCards = PureSingleton<UICardDataMgr>.instance.cardAllList;
        int count = allCards.Count;
        if (isPiece)
        {
            for (int i = 0; i < count; i++)
            {
                //有卡片
                allCards[i].cfg.pcs.ForEach(_ =>
                 {
                     if (!addedPieces.Contains(_))
                     {
                         addedPieces.Add(_);
                         pieceDataList.Add(new UIBagItemData(_));
                     }
                 });
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                // One entry per owned card, so duplicate cards give duplicate entries, each with
                // its own star copied over.
                UIBagItemData itemData = new UIBagItemData(allCards[i].baseId);
                itemData.cardStar = allCards[i].star;
                pieceDataList.Add(itemData);
            }
        }
        pieceGrid.ResetData(pieceDataList);
    }
    protected override void OnHidePanel()
    {
        if (pieceGrid != null)
        {
            pieceGrid.Dispose();
        }
        base.OnHidePanel();
        UnityEngine.Resources.UnloadUnusedAssets();
    }
}
