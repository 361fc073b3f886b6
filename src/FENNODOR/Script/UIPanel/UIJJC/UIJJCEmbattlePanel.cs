/*
 * A first-level panel for arranging the arena lineup. On show it rebuilds two things from the data
 * manager: the bottom strip, through UIJJCEmbattleButtomView, and the draggable card items. Each
 * card item goes into the SimulationGrid_ slot named by its card position. OnHidePanel disposes
 * the bottom view and unloads unused assets.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIJJCEmbattlePanel : UIFramework.UIBasePanel
{
    UIJJCEmbattleButtomView buttomView;
    UIGrid cardGrid;
    List<EmbattleItemDrag> itemList = new List<EmbattleItemDrag>();
    CardItemNture itemNture = new CardItemNture(null, 0.7f, false, false, false, false, false, false, false, false);

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        buttomView = new UIJJCEmbattleButtomView(transform.Find("PART_Buttom").gameObject, new CardItemNture(null, 1f, false, false, false, false, false, false, false, false));
        cardGrid = transform.Find("Panel/SimGrid").GetComponent<UIGrid>();
    }

    protected override void OnShowPanel()
    {
        UpdateButtomList();
    }

    /// <summary>
    /// 更新下方阵容列表
    /// </summary>
    public void UpdateButtomList()
    {
        // cardList and cardPoslist are paired by index, so cardList must hold at least as many
        // entries as cardPoslist.
        List<CardVo> cardList = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardList;
        buttomView.UpdateList(cardList);

        Transform cardGrid = transform.Find("Panel/SimGrid");
        int cardGridCount = cardGrid.childCount;

        // Existing cards under every slot are destroyed first, so repeated calls don't stack
        // copies.
        for (int i = 0; i < cardGridCount; i++)
        {
            GameObjectUtil.DestroyChildren(cardGrid.GetChild(i));
        }

        List<UIJJCNetVo.CardPosVo> infoList = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardPoslist;
        cardGridCount = infoList.Count;
        for (int i = 0; i < cardGridCount; i++)
        {
            // The slot comes from the position's index, not the loop counter. A position with
            // index 4 places cardList[i] under SimulationGrid_4.
            GameObject simGridGo = transform.Find("Panel/SimGrid/SimulationGrid_" + infoList[i].index).gameObject;
            PartCardItem itemCard = CardItemUtil.GetCardItem(simGridGo, itemNture);
            itemCard.UpdateItem(cardList[i]);

            // The drag behaviour is attached to the card's own object and given its position
            // record.
            EmbattleItemDrag cardItem = itemCard.go.AddComponent<EmbattleItemDrag>();
            cardItem.UpdateData(infoList[i]);
            itemList.Add(cardItem);
        }
    }

    protected override void OnHidePanel()
    {
        if (buttomView != null)
        {
            buttomView.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
