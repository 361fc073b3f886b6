/*
 * Car-type selection panel. On each show it lists one item per EscortCfg row and fills in the
 * remaining convoy count. Items are created from a cached prefab only when the table has more rows
 * than there are existing items, and item i always shows row i. RefreshEscortNum reads
 * UIEscortDataMgr.escortInfo to show the remaining convoy count, the price of the next purchase, a
 * buy button when no convoys are left, and how many convoys the player runs against the VIP limit.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIEscortChooseCarPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies this delegate's value into the click listener, so it must be assigned
    /// before AddDelegate runs; reassigning it later does not change the button.
    /// </summary>
    public UIEventListener.VoidDelegate OnBuyEscort;

    private GameObject BuyTimes;
    private UILabel BuyCost;

    private UILabel CanEscortNum;
    private UIGrid ChooseGrid;
    /// <summary>
    /// Pool of created items. It only grows, and its index matches the config table index.
    /// </summary>
    List<UIEscortChooseCarItem> allChooseCar = new List<UIEscortChooseCarItem>();

    /// <summary>
    /// Prefab cache, loaded on the first CreateCarType call only.
    /// </summary>
    private GameObject PART_CheType;

    private UILabel MyCarListNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        BuyTimes = GameObjectUtil.FindChildGO(transform, "BuyTimes");
        BuyCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "BuyTimes/CostD/Label");
        CanEscortNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CanEscortNum/Label");
        ChooseGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Panel/xuancheGrid");
        MyCarListNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "MyCarListNum");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BuyTimes")).onClick = OnBuyEscort;
    }

    protected override void OnShowPanel()
    {
        var table = BaseCfgHelper<EscortCfgHelper, EscortCfg>.instance.GetAllCfg();
        int tableCount = table.Count;
        // Creates only the missing items. With 3 existing items and 5 rows, it creates 2 items and
        // then updates all 5.
        for (int i = allChooseCar.Count; i < tableCount; i++)
        {
            CreateCarType();
        }
        for (int i = 0; i < tableCount; i++)
        {
            allChooseCar[i].UpdateItem(table[i]);
        }
        RefreshEscortNum();
    }

    void CreateCarType()
    {
        if (PART_CheType == null)
        {
            PART_CheType = AssetMgr.LoadUIPrefab("UI_HuSong/PART_CheType");
        }
        GameObject part_CheType = GameObjectUtil.AddChild(ChooseGrid.gameObject, PART_CheType);
        allChooseCar.Add(new UIEscortChooseCarItem(part_CheType));
    }

    public void RefreshEscortNum()
    {
        // The buy button is shown only when no convoys remain (convoyNum 0 or less).
        BuyTimes.SetActive(PureSingleton<UIEscortDataMgr>.instance.escortInfo.convoyNum <= 0);

        // The price row is chosen by the number of purchases already made plus one. After 2
        // purchases, row 3's buyConvoy value is shown.
        BuyCountCfg nextCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIEscortDataMgr>.instance.escortInfo.buyConvoyNum + 1);
        BuyCost.text = nextCfg.buyConvoy.ToString();
        CanEscortNum.text = PureSingleton<UIEscortDataMgr>.instance.escortInfo.convoyNum.ToString();

        VIPCfg curVipCfg = PlayerData.playerVo.CurVipCfg;
        // Formats the player's current convoy count against the convoy_team_num limit of the
        // current VIP level.
        MyCarListNum.text = Language.text("ui_escort_myCarNum", PureSingleton<UIEscortDataMgr>.instance.escortInfo.myConvoyList.Count, curVipCfg.convoy_team_num);
    }
}
