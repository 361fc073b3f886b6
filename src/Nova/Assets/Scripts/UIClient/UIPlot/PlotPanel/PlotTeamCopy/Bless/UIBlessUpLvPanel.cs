/*
 * Shows the upgrade popup for one altar by comparing the current level's config row with the next
 * one. InitData stores the altar value. OnShowPanel resolves the card name and icon, fills in the
 * before and after level, production and capacity, sets costNum from the next row's gold, and
 * colors the upgrade button by the player's level and VIP.
 */
using UIFramework;
using UnityEngine;

public class UIBlessUpLvPanel : UIBasePanel {

    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnUpLevel;

    /// <summary>
    /// Set from PanelData in InitData before OnShowPanel reads it.
    /// </summary>
    public UIBlessNetVo.BlessAltarVo vo;

    private UILabel name;
    private UILabel cost;
    private UITexture icon;
    private UILabel beforLv;
    private UILabel beforChan;
    private UILabel beforKucun;
    private UILabel afterLv;
    private UILabel afterChan;
    private UILabel afterKucun;
    private GameObject levelUp;
    /// <summary>
    /// Gold price of the next level, which UIBlessUpLvLogic checks before it sends the upgrade.
    /// </summary>
    public int costNum;

    #region UIPanelBase member

    protected override void InitPanelProperty() {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements() {

        icon = GameObjectUtil.FindChildComponent<UITexture>(transform, "CardPaice/Texture");
        cost = GameObjectUtil.FindChildComponent<UILabel>(transform, "Cost/NumLabel");
        name = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Title/Label");
        beforLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/Befor/LVLabel");
        beforChan = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/Befor/ChanlvLabel");
        beforKucun = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/Befor/KucunLabel");
        afterLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/After/LVLabel");
        afterChan = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/After/ChanlvLabel");
        afterKucun = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpData/After/KucunLabel");

        levelUp = GameObjectUtil.FindChildGO(transform, "LVupBtn");
    }

    protected override void AddDelegate() {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(levelUp).onClick = OnUpLevel;
    }

    protected override void OnShowPanel() {
        ItemCfg pcsCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(vo.itemId);
        if (pcsCfg == null) {
            OutLog.Log("ItemCfg Is Null, Id is" + vo.itemId);
            return;
        }
        PcsCompoundCfg cfg = BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.GetCfg(pcsCfg.useArg);
        if (cfg == null) {
            OutLog.Log("PcsCompoundCfg Is Null, Id is" + pcsCfg.useArg);
            return;
        }
        name.text = Language.text("UI_JiTan_Name", cfg.TargetCardCfg.name);
        icon.mainTexture = AssetMgr.LoadIcon(cfg.TargetCardCfg.icon);
        // Altar configs are keyed by level. At level 2, the before values use row 2, and every
        // after value, the cost and the requirements use row 3.
        AltarCfg befor = BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level);
        if (befor == null) {
            OutLog.Log("AltarCfg Is Null, Id is" + vo.level);
            return;
        }
        costNum = BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).needGold;
        cost.text = costNum.ToString();

        beforLv.text = Language.text("UI_JiTan_Level", vo.level);
        // Level 0 shows a fixed text instead of the rate.
        if (vo.level == 0) {
            beforChan.text = Language.text("ui_bless_chan_zero");
        } else {
            // The rate is productivity divided by 3600, so 1800 shows as 0.5.
            beforChan.text = Language.text("UI_TCopu_Chanlv", (befor.productivity/3600f));
        }
        // Capacity is the row's fragment count, the same value that sets the number of stock slots
        // in the exchange popup and the list item.
        beforKucun.text = Language.text("UI_TCopu_Kucun", befor.fragment);

        // The after-level label shows the next row's id, which equals level + 1 when rows are
        // keyed by level.
        afterLv.text = Language.text("UI_JiTan_Level", BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).id);
        afterChan.text = Language.text("UI_TCopu_Chanlv", (BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).productivity / 3600f));
        afterKucun.text = Language.text("UI_TCopu_Kucun", BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).fragment);

        // The button is colored only when both the player's level and VIP level reach the next
        // row's requirements; otherwise it is grayed.
        if (PlayerData.playerVo.level >= BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).needLevel &&
                PlayerData.playerVo.vipLevel >= BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).needVip) {
            ColorUtil.Colour(levelUp);
        } else {
            ColorUtil.Gray(levelUp);
        }
    }


    public override void InitData(PanelData panelData) {
        vo = (UIBlessNetVo.BlessAltarVo)panelData.data;

    }

    protected override void OnHidePanel() {

    }
    #endregion

   

}
