/*
 * Shows a browsable VIP level's description and gift pack, next to the player's own VIP progress.
 * Child widgets are found by path while binding. Click handling comes from public delegates that
 * another class must fill before AddDelegate runs. Setting ShownVIPLv wraps the level and redraws
 * the description, gift slots and buy button, while RefreshVipLevel draws the player's real level
 * and experience. Showing the panel resets the browsed level to the player's own, and hiding it
 * disposes the gift items and unloads unused assets.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;


public class UIVipPanel : UIBasePanel
{
    #region UI 字段
    UILabel Vipnum;
    UIScrollView VIPInfor;
    UILabel VIPInformotion;
    UILabel VIPLabel;
    UISprite VIPExp;
    UILabel EXPNum;
    UILabel NextVIPNeed;
    GameObject Diamonds;
    UILabel DiamondsNum;
    UILabel OPriceNum;
    UILabel SPriceNum;
    UILabel GiftVIPLabel;
    GameObject FirstTopupBtn;
    GameObject BuyBtn;
    UILabel BuyBtnLab;
    #endregion

    /// <summary>
    /// 礼包
    /// </summary>
    List<UIBagItem> GiftItems = new List<UIBagItem>();

    /// <summary>
    /// AddDelegate copies these delegates onto the buttons, so they must be assigned before it
    /// runs. A later assignment does not reach the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnFirstTopup;
    public UIEventListener.VoidDelegate OnLeft;
    public UIEventListener.VoidDelegate OnRight;
    public UIEventListener.VoidDelegate OnTopUp;
    public UIEventListener.VoidDelegate OnBuy;

    internal VIPGiftCfg curGift;
    private int shownVIPLv;
    private int trash;
    internal int ShownVIPLv
    {
        get { return shownVIPLv; }
        set
        {
            // Wraps the level into the range 0 to CfgCount-1, so paging left from the first level
            // lands on the last. For example, with 16 configs, -1 becomes 15 and 16 becomes 0.
            // This assumes values no lower than -CfgCount.
            shownVIPLv = (value + BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.CfgCount) % BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.CfgCount;
            SetVIPDetails(shownVIPLv);
        }
    }
    public int Trash
    {
        get
        {
            if (trash == 0) return 0;
            if (trash != 0) return trash;
            return 0;
        }
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }
    protected override void OnBindPanelElements()
    {
        Vipnum = GameObjectUtil.FindChildComponent<UILabel>(transform, "dididi/Sprite/Sprite/Vipnum");
        VIPInfor = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "VIPInfor");
        VIPInformotion = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIPInfor/VIPInformotion");
        VIPLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIP/VIPLabel");
        VIPExp = GameObjectUtil.FindChildComponent<UISprite>(transform, "VIP/VIPExp/Exp");
        EXPNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIP/VIPExp/EXPNum");
        NextVIPNeed = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIP/NextVIPNeed");
        Diamonds = GameObjectUtil.FindChildGO(transform, "VIP/Diamonds");
        DiamondsNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIP/Diamonds/Label");
        OPriceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIPPackage/OPrice/Num");
        SPriceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIPPackage/SPrice/Num");
        Transform gridTrans = transform.Find("VIPPackage/ItemGrid");
        // Slot i is bound to the child PART_Item plus i, so the grid's children must be named
        // PART_Item0 up to childCount-1.
        for (int i = 0; i < gridTrans.childCount; i++)
        {
            GiftItems.Add(new UIBagItem(GameObjectUtil.FindChildGO(gridTrans,"PART_Item"+i)));
        }
        GiftVIPLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "VIPPackage/NowVIP/VIPLabel");
        FirstTopupBtn = GameObjectUtil.FindChildGO(transform, "FirstTopup");
        BuyBtn = GameObjectUtil.FindChildGO(transform, "VIPPackage/BuyBtn");
        BuyBtnLab = GameObjectUtil.FindChildComponent<UILabel>(BuyBtn, "Label");
        // The first-charge status is read once, when elements are bound. A value of 2 hides the
        // first top-up button, and any other value shows it.
        if (PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 2)
        {
            FirstTopupBtn.SetActive(false);
        }
        else
        {
            FirstTopupBtn.SetActive(true);
        }

    }
    protected override void AddDelegate()
    {
        // Each listener receives the delegate value held at this moment.
        MyEventListener.Get(FirstTopupBtn).onClick = OnFirstTopup;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LeftBtn")).onClick = OnLeft;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RightBtn")).onClick = OnRight;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopUpBtn")).onClick = OnTopUp;
        MyEventListener.Get(BuyBtn).onClick = OnBuy;
    }
    protected override void OnShowPanel()
    {
        // Assigning through the property also calls SetVIPDetails, so the gift view is drawn for
        // the player's own level.
        ShownVIPLv = PlayerData.playerVo.vipLevel;
        ScrollViewUtil.ResetPositionToTop(VIPInfor);
        VIPInfor.DisableSpring();
        RefreshVipLevel();
    }

    void SetVIPDetails(int vipLv)
    {
        Vipnum.text = UIVIPUtil.GetVipDescTitle(vipLv);
        VIPInformotion.text = BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(vipLv).description;
        GiftVIPLabel.text = UIVIPUtil.GetVIPLabel(vipLv);
        curGift = BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>.instance.GetCfg(vipLv);
        OPriceNum.text = curGift.initDiamond.ToString();
        SPriceNum.text = curGift.needDiamond.ToString();
        // Gift slots take money rewards first, then drop rewards, and the rest are hidden. For
        // example, 6 slots with 2 money rewards and 3 drops use slots 0–1 for money and 2–4 for
        // drops, and hide slot 5.
        for (int i = 0; i < curGift.reward.AllMoney.Count; i++)
        {
            RewardMoney mon = curGift.reward.AllMoney[i];
            GiftItems[i].UpdateItem((int)mon.type, mon.num);
        }
        for (int i = 0; i < curGift.reward.OutCfg.Count; i++)
        {
            // Drop rewards stop being placed once they would run past the last slot.
            if (curGift.reward.AllMoney.Count+i >= GiftItems.Count) break;
            DropOutCfg drop = curGift.reward.OutCfg[i];
            GiftItems[curGift.reward.AllMoney.Count + i].UpdateItem(drop);
        }
        for (int i = curGift.reward.AllMoney.Count + curGift.reward.OutCfg.Count; i < GiftItems.Count; i++)
        {
            GiftItems[i].go.SetActive(false);
        }

        UpdateBuyBtn();
    }

	public void	UpdateBuyBtn(){		
			// The button turns grey when this level's gift was already bought or the level is
			// above the player's. The label switches to the bought text only in the first case, so
			// a player at VIP 3 viewing VIP 5 sees a grey Buy button.
			if (PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Contains (ShownVIPLv) || PlayerData.playerVo.vipLevel< ShownVIPLv) {
				ColorUtil.Gray (BuyBtn, true);
			} else {
				ColorUtil.Colour (BuyBtn);
			}
			BuyBtnLab.text = PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Contains (ShownVIPLv) ? Language.text ("UI_WasBuy_Btn") : Language.text ("UI_BuyBtn");
	}

    public void RefreshVipLevel()
    {
        VIPLabel.text = UIVIPUtil.GetVIPLabel(PlayerData.playerVo.vipLevel);
        // Fill is current experience over the current level's need, for example 300 of 1000 gives
        // 0.3. The float casts keep integer division from rounding this to 0.
        VIPExp.fillAmount = (float)PlayerData.playerVo.vipExp / (float)PlayerData.playerVo.CurVipCfg.needExp;
        // The player is at the top level when their VIP level equals the id of the last VIP
        // config. In that case the diamonds hint is hidden and the max texts are shown.
        if (PlayerData.playerVo.vipLevel == ListUtil.GetLast(BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetAllCfg()).id)
        {
            NextVIPNeed.text = UIVIPUtil.GetNextVIPMax();
            Diamonds.SetActive(false);
            EXPNum.text = Language.text("ui_vip_expMax");
        }
        else
        {
            NextVIPNeed.text = UIVIPUtil.GetNextVIPLabel(PlayerData.playerVo.vipLevel);
            Diamonds.SetActive(true);
            // Diamonds still needed is the level's need minus current experience, for example 1000
            // - 300 = 700.
            DiamondsNum.text = (PlayerData.playerVo.CurVipCfg.needExp - PlayerData.playerVo.vipExp).ToString();
            EXPNum.text = UIVIPUtil.GetVipNum(PlayerData.playerVo.vipExp, PlayerData.playerVo.CurVipCfg.needExp);
        }
    }
    protected override void OnHidePanel()
    {
        // Disposes each gift item before the base hide, then has Unity unload assets that are no
        // longer referenced.
        if(GiftItems!=null)GiftItems.ForEach((item) => { item.Dispose(); });
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
