/*
 * Lists cards in a top-level library panel, filtered by a career tab group of seven buttons and a
 * card/piece tab group of two buttons. Both groups call OnCareerGroupChange, which rebuilds the
 * list from the current value of both groups. Clicking a card opens the card panel on the Upgrade
 * action. OnShowPanel refreshes the list and the piece count, then asks by message for the piece
 * red-dot check, whose result arrives through SetPieceMark.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UICardLibraryPanel : UIBasePanel
{
    UIGroup careerGroup;
    UIGroup cardGroup;

    CardLibraryView libraryListView;

    GameObject PieceMark;
    UILabel PieceNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void InitUIPanel()
    {
        libraryListView = new CardLibraryView(transform.Find("Scroll View").gameObject, new CardItemNture(OnCardItemClick, 1, true, true, true, false, false, true, false, false));

        List<GameObject> goGroup = new List<GameObject>();
        for (int i = 0; i < 7; i++)
        {
            // Button Guide_Cards_TapBtn(i+1) becomes group index i, and GotoCareerTable casts the
            // EUICareerType straight to that index, so the enum values must follow the button
            // order 0 to 6.
            goGroup.Add(transform.Find("CategoryPanel/Guide_Cards_TapBtn" + (i + 1)).gameObject);
        }
        careerGroup = new UIGroup(goGroup, OnCareerGroupChange, null);

        List<GameObject> go2Group = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            go2Group.Add(transform.Find("TapSelect/Guide_Card_TapBtn" + (i + 1)).gameObject);
        }
        // This is the red-dot mark on the second tab of the card/piece group.
        PieceMark = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Card_TapBtn2/mark");
        // Both groups share one callback, so changing either tab reads both values again.
        cardGroup = new UIGroup(go2Group, OnCareerGroupChange, null);

        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "wanning/PieceNum");
    }

    public void GotoCareerTable(EUICareerType careerType)
    {
        careerGroup.Change((int)careerType);
    }
    public void GotoCardTable(EUICardType careerType)
    {
        cardGroup.Change((int)careerType);
    }

    private void OnCardItemClick(PartCardItem vo)
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, new PanelData(new UICardPanelData(vo.cardVo, EUICardAction.Upgrade)));
    }

    void OnCareerGroupChange(int index)
    {
        // Index 1 of cardGroup selects the piece list; every other index is cast to EUICardType
        // and used as a card filter.
        if (cardGroup.value == 1)
        {
            //若是碎片页面
            List<PcsCompoundCfg> list = BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.GetCfgByCareer((EUICareerType)careerGroup.value);

            // A compound entry is dropped when its target card's first piece id appears in the pcs
            // of any card in cardAllList. For example, if the target's pcs[0] is P and some card
            // there lists P, that entry is removed.
            list.RemoveAll((PcsCompoundCfg a) =>
            {
                return PureSingleton<UICardDataMgr>.instance.cardAllList.Find((CardVo b) =>
                {
                    return b.cfg.pcs.Contains(a.TargetCardCfg.pcs[0]);
                }) != null;
            });

            libraryListView.UpdateList(list);
        }
        else
        {
            List<CardVo> list = PureSingleton<UICardDataMgr>.instance.GetByCareerList((EUICareerType)careerGroup.value, (EUICardType)cardGroup.value);
            libraryListView.UpdateList(list);
        }
    }

    public void RefreshData()
    {
        // Both groups are set again to their current values, then the universal piece count is
        // refreshed.
        cardGroup.Change(cardGroup.value);
        careerGroup.Change(careerGroup.value);
        PieceNum.text = Language.text("UI_cards_ChangeP2", PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.UniversalPieceID));
    }

    public override void InitData(PanelData panelData)
    {
        // The career tab always resets to All. A null panelData picks the Card tab; otherwise data
        // must be a boxed EUICardType.
        GotoCareerTable(EUICareerType.All);
        GotoCardTable(panelData == null ? EUICardType.Card : (EUICardType)panelData.data);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
        CheckCardPieceMark();
    }

    public void CheckCardPieceMark()
    {
        MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
    }

    public void SetPieceMark(bool status)
    {
        PieceMark.SetActive(status);
    }

    protected override void OnHidePanel()
    {
        // The base hide runs first, then the list view is disposed, then unreferenced assets are
        // unloaded.
        base.OnHidePanel();
        if (libraryListView != null)
        {
            libraryListView.Dispose();
        }

        Resources.UnloadUnusedAssets();
    }
}
