/*
 * Drives the evolve tab of the card panel. UpdateData shows the normal evolution block (up to four
 * required items plus gold) when the card config has a non-zero advanceTo, and otherwise shows the
 * super evolution block without its button. It then shows either the star-up piece requirement or
 * the max-star marker, depending on whether UpstarCfg is null, and always refreshes the universal
 * piece count. OnUpStart and OnEvolve spawn a cached effect aimed at the centre view's star grid
 * and post Card_Change 2300 ms later. Dispose drops the cached effects and disposes every need
 * item.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 进阶界面
/// </summary>
public class UICardEvolveView : UICardBaseView
{
    GameObject NormalEvolve;
    /// <summary>
    /// Holds exactly four slots, Equip0 to Equip3, so a CardAdvanceCfg with more than four needItem
    /// entries would index past the end in UpdateData.
    /// </summary>
    List<UINeedItem> NE_Equip = new List<UINeedItem>();
    UIGrid NeedGrid;
    UILabel NE_GoldCost;

    GameObject SuperEvolve;
    GameObject BtnEvolve;

    GameObject RobotPiece;
    UILabel RP_GoldCost;
    /// <summary>
    /// Holds two slots, Piece0 and Piece1, built with true as the second argument, while the
    /// equipment slots use false.
    /// </summary>
    List<UINeedItem> RP_Piece = new List<UINeedItem>();
    UIGrid PieceGrid;

    GameObject MaxStar;

    UILabel PieceNum;

    public UICardEvolveView(UICardPanel mCardPanel, GameObject mGo)
        : base(mCardPanel, mGo)
    {

    }

    protected override void OnBindPanelElements()
    {
        Transform NormalTf = go.transform.Find("NormalEvolve");

        NormalEvolve = NormalTf.gameObject;
        NeedGrid = GameObjectUtil.FindChildComponent<UIGrid>(NormalTf, "Equipments");
        for (int i = 0; i < 4; i++)
        {
            NE_Equip.Add(new UINeedItem(NormalTf.Find("Equipments/Equip" + i).gameObject, false));
        }
        NE_GoldCost = NormalTf.Find("GoldCost").GetComponent<UILabel>();

        Transform SuperTf = go.transform.Find("SuperEvolve");

        SuperEvolve = SuperTf.gameObject;
        BtnEvolve = SuperTf.Find("BtnEvolve").gameObject;

        Transform RobotTf = go.transform.Find("RobotPiece");

        RobotPiece = RobotTf.gameObject;
        RP_GoldCost = RobotTf.Find("GoldCost").GetComponent<UILabel>();
        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(RobotTf, "wanning/PieceNum");

        Transform Grid = RobotTf.Find("Grid");
        PieceGrid = Grid.GetComponent<UIGrid>();
        for (int i = 0; i < 2; i++)
        {
            RP_Piece.Add(new UINeedItem(Grid.Find("Piece" + i).gameObject, true));
        }

        MaxStar = go.transform.Find("MaxStar").gameObject;
    }

    public void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChild(go, "NormalEvolve/Guide_CardInfo_BtnNormalEvolve")).onClick = cardPanel.OnNormalEvolve;
        MyEventListener.Get(BtnEvolve).onClick = cardPanel.OnSuperEvolve;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "RobotPiece/BtnAddStar")).onClick = cardPanel.OnAddStar;
    }

    protected override void UpdateData(bool wantReset)
    {
        // An advanceTo of 0 selects the else branch: the normal block is hidden and the super
        // evolve block is shown with BtnEvolve turned off.
        if (cardVo.cfg.advanceTo != 0)
        {
            NormalEvolve.SetActive(true);
            SuperEvolve.SetActive(false);

            CardAdvanceCfg cfg = cardVo.AdvanceCfg;

            for (int i = 0; i < cfg.needItem.Count; i++)
            {
                NE_Equip[i].UpdateData(cfg.needItem[i]);
            }
            // Slots beyond the configured count are hidden. For example, with two needItem
            // entries, Equip2 and Equip3 are deactivated.
            for (int i = cfg.needItem.Count; i < NE_Equip.Count; i++)
            {
                NE_Equip[i].go.SetActive(false);
            }
            // Setting repositionNow makes the NGUI grid lay out its active children again, closing
            // the gaps left by hidden slots.
            NeedGrid.repositionNow = true;
            NE_GoldCost.text = Language.text("ui_Gold_Cost", cfg.coin);
        }
        else
        {
            NormalEvolve.SetActive(false);
            BtnEvolve.SetActive(false);
            SuperEvolve.SetActive(true);
        }

        // A null UpstarCfg means there is no next star level, so the piece block is swapped for
        // the MaxStar marker.
        CardUpstarCfg nextLevel = cardVo.UpstarCfg;
        RobotPiece.SetActive(nextLevel != null);
        MaxStar.SetActive(nextLevel == null);
        if (nextLevel != null)
        {
            RP_GoldCost.text = Language.text("ui_Gold_Cost", nextLevel.coin);
            for (int i = 0; i < nextLevel.num.Count; i++)
            {
                // Piece ids come from the card config's pcs list and the counts from the upstar
                // config, matched by index. For num = [10, 5], Piece0 shows pcs[0] with 10 and
                // Piece1 shows pcs[1] with 5, so pcs needs at least num.Count entries.
                ItemData itemData = new ItemData(cardVo.cfg.pcs[i], nextLevel.num[i]);
                RP_Piece[i].UpdateData(itemData);
            }
            for (int i = nextLevel.num.Count; i < RP_Piece.Count; i++)
            {
                RP_Piece[i].go.SetActive(false);
            }
            PieceGrid.repositionNow = true;
        }

        // This runs outside the null check, so the universal piece count is refreshed even at max
        // star.
        PieceNum.text = Language.text("UI_cards_ChangeP2", PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.UniversalPieceID));
    }

    public void OnUpStart()
    {
        // The effect prefab is loaded on first use and kept in the field until Dispose clears it.
        if (FX_jiaxing == null)
        {
            FX_jiaxing = AssetMgr.LoadFx("FX_jiaxing");
        }

        GameObject asset = GameObjectUtil.AddChild2(go, FX_jiaxing);
        EffectControl ec = asset.AddComponent<EffectControl>();

        // The effect's target is the first UIWidget found under the centre view's star grid,
        // rendered in front at depth 1.
        ec.m_target = cardPanel.centerView.starGrid.GetComponentInChildren<UIWidget>();
        ec.m_type = EffectControl.RenderType.FRONT;
        ec.m_depth = 1;

        // Card_Change is posted once, 2300 ms after the effect is spawned, not at once.
        TimerManager.instance.DoOnce(2300, () =>
        {
            MessageCenter.PostMessage(EMessage.Card_Change);
        });
    }

    public void OnEvolve()
    {
        if (FX_jingjie == null)
        {
            FX_jingjie = AssetMgr.LoadFx("FX_jingjie");
        }

        GameObject asset = GameObjectUtil.AddChild2(go, FX_jingjie);
        EffectControl ec = asset.AddComponent<EffectControl>();

        ec.m_target = cardPanel.centerView.starGrid.GetComponentInChildren<UIWidget>();
        ec.m_type = EffectControl.RenderType.FRONT;
        ec.m_depth = 1;

        TimerManager.instance.DoOnce(2300, () =>
        {
            MessageCenter.PostMessage(EMessage.Card_Change);
        });
    }

    GameObject FX_jingjie;
    GameObject FX_jiaxing;
    public override void Dispose()
    {
        base.Dispose();

        // Clearing the cached prefabs makes the next OnUpStart or OnEvolve load them again.
        FX_jingjie = null;
        FX_jiaxing = null;

        if (NE_Equip != null)
            NE_Equip.ForEach((UINeedItem item) => { item.Dispose(); });

        if (RP_Piece != null)
            RP_Piece.ForEach((UINeedItem item) => { item.Dispose(); });
    }
}
