/*
 * Shows the exchange popup for one altar: its card, production rate, stock slots, a production
 * progress bar and two exchange buttons. InitData stores the altar value before OnShowPanel reads
 * it. OnShowPanel resolves the configs, counts the matching stone in the bag and sets times for
 * the multi exchange. While a production is pending, a repeating timer moves the bar; when it ends
 * the panel asks for fresh altar info, and hiding the panel stops the timer.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBlessExchangePanel : UIBasePanel {

    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnOne;
    public UIEventListener.VoidDelegate OnTwo;

    /// <summary>
    /// Set from PanelData in InitData; everything OnShowPanel draws depends on it.
    /// </summary>
    public UIBlessNetVo.BlessAltarVo vo;

    private UISprite jindu;
    private UILabel chanLv;
    private List<GameObject> KuCunDi = new List<GameObject>();
    private List<GameObject> KuCun = new List<GameObject>();

    private UITexture cardIcon;
    private UILabel hadPaice;

    private GameObject ChangeBtnOne;
    private UISprite btn1Icon;
    private UILabel numLabel;
    private GameObject ChangeBtnTwo;
    private UISprite btn2Icon;
    private UILabel num2Label;
    private UILabel changeBtnLabel;
    /// <summary>
    /// Count of the stone type that matches this altar, read from the bag in OnShowPanel.
    /// </summary>
    private int num;
    /// <summary>
    /// Number of exchanges the multi button will request: owned stones divided by the per-exchange
    /// cost, capped at the current stock.
    /// </summary>
    public int times;

    #region UIPanelBase member

    protected override void InitPanelProperty() {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements() {
        jindu = GameObjectUtil.FindChildComponent<UISprite>(transform, "suipian/jindu/Sprite");
        chanLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "suipian/jindu/ChanlvLabel");
        // Expects children named Sprite0 to Sprite(n-1). Each is looked up by index, so the list
        // order follows the names, not the hierarchy.
        Transform d = transform.Find("Kucun/kucundi");
        for (int i = 0; i < d.childCount; i++)
        {
            KuCunDi.Add(d.Find("Sprite" + i).gameObject);
        }
        Transform k = transform.Find("Kucun/KuCunGrid");
        for (int i = 0; i < k.childCount; i++)
        {
            KuCun.Add(k.Find("Kucundian" + i).gameObject);
        }

        cardIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "CardPaice/Texture");
        hadPaice = GameObjectUtil.FindChildComponent<UILabel>(transform, "HadPaiceLabel");

        ChangeBtnOne = GameObjectUtil.FindChildGO(transform, "Change1Btn");
        btn1Icon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Change1Btn/Cost");
        numLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Change1Btn/Cost/NumLabel");
        ChangeBtnTwo = GameObjectUtil.FindChildGO(transform, "Change10Btn");
        btn2Icon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Change10Btn/Cost");
        num2Label = GameObjectUtil.FindChildComponent<UILabel>(transform, "Change10Btn/Cost/NumLabel");
        changeBtnLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Change10Btn/Label");
    }

    protected override void AddDelegate() {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Change1Btn")).onClick = OnOne;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Change10Btn")).onClick = OnTwo;
    }

    protected override void OnShowPanel() {
        ItemCfg pcsCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(vo.itemId);
        if (pcsCfg == null) {
            OutLog.Log("ItemCfg Is Null, Id is" + vo.itemId);
            return;
        }
        // The item's useArg selects the compound config, whose target card supplies the icon.
        PcsCompoundCfg cfg = BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.GetCfg(pcsCfg.useArg);
        cardIcon.mainTexture = AssetMgr.LoadIcon(cfg.TargetCardCfg.icon);

        AltarCfg altar = BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level);
        if (altar == null) {
            OutLog.Log("AltarCfg Is Null, Id is" + vo.level);
            return;
        }
        // Full production span for the bar; ChangeJinDu measures the remaining time against it.
        finshTime = altar.productivity * 1000;
        if (vo.level == 0) {
            chanLv.text = Language.text("ui_bless_chan_zero");
        } else {
            // Productivity is divided by 3600 for display, so 7200 shows as 2.
            chanLv.text = Language.text("UI_TCopu_Chanlv", altar.productivity/3600f);
        }
        hadPaice.text = Language.text("UI_TCopu_HadPaice", PureSingleton<UIBagDataMgr>.instance.GetItemNum(vo.itemId));

        // Slot backgrounds show the altar's capacity. With fragment 5, the first five are active
        // and the rest are hidden.
        for (int i = 0; i < KuCunDi.Count; i++)
        {
            if (i < altar.fragment)
            {
                KuCunDi[i].SetActive(true);
            } else {
                KuCunDi[i].SetActive(false);
            }
        }
        // Filled slots show the current stock, so currStock 3 lights the first three.
        for (int i = 0; i < KuCun.Count; i++)
        {
            if (i < vo.currStock) {
                KuCun[i].SetActive(true);
            } else {
                KuCun[i].SetActive(false);
            }
        }
        // The bar animates only while a production time is set and is still ahead of server time.
        // Otherwise it is drawn full.
        if (vo.produceTime != 0 && (vo.produceTime - TimerManager.serviceTime > 0)) {
            // Called once now so the bar is correct before the first timer tick.
            ChangeJinDu();
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, ChangeJinDu, false);
        } else {
            jindu.fillAmount = 1;
        }
        // Each stone type picks its own sprite for both buttons and its own bag item for num. Any
        // other type leaves num as it was from the previous show.
        switch (pcsCfg.stoneType) {
            case StoneType.Blue:
                btn1Icon.spriteName = "图标-英灵石蓝";
                btn2Icon.spriteName = "图标-英灵石蓝";
                num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_1);
                break;
            case StoneType.Orange:
                btn1Icon.spriteName = "图标-英灵石黄";
                btn2Icon.spriteName = "图标-英灵石黄";
                num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_3);
                break;
            case StoneType.Purple:
                btn1Icon.spriteName = "图标-英灵石紫";
                btn2Icon.spriteName = "图标-英灵石紫";
                num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.bless_yingling_2);
                break;
        }
        // The single exchange button is colored only with at least 100 stones and a non-zero
        // stock; otherwise it is grayed.
        if (num >= 100 && vo.currStock != 0) {
            ColorUtil.Colour(ChangeBtnOne);
        } else {
            ColorUtil.Gray(ChangeBtnOne);
        }
        // The multi exchange button is shown only with at least 200 stones and a stock above 1.
        if(num >= 200 && vo.currStock > 1) {
            ChangeBtnTwo.SetActive(true);
        } else {
            ChangeBtnTwo.SetActive(false);
        }
        numLabel.text = TextUtil.GetProgressText(WorldRule.bless_exchange_need_count, num);
        // Example: with a cost of 100, 350 stones give 3, and with currStock 2 this is capped to
        // 2.
        times = num / WorldRule.bless_exchange_need_count;
        if (times > vo.currStock) {
            times = vo.currStock;
        }
        num2Label.text = WorldRule.bless_exchange_need_count + "/" + num;
        changeBtnLabel.text = Language.text("UI_Bless_Change", times);
    }
    public override void InitData(PanelData panelData) {
        vo = (UIBlessNetVo.BlessAltarVo)panelData.data;
    }

    private long finshTime;
    private long needTime;
    /// <summary>
    /// Timer callback that recomputes the remaining time on each tick. For example, finshTime
    /// 3,600,000 and needTime 900,000 give a fill of 0.75.
    /// </summary>
    private void ChangeJinDu() {
        needTime = vo.produceTime - TimerManager.serviceTime;
        if (needTime > 0) {
            jindu.fillAmount = (float)(finshTime - needTime) / finshTime;
        } else {
            // Once the countdown has passed, fetch fresh altar data for the stored type and stop
            // the loop, so the request is sent only once.
            UIBlessRequest.GetBlessAltarInfo(PureSingleton<UIBlessDataMgr>.instance.type);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(ChangeJinDu);
        }
    }

    protected override void OnHidePanel() {
        // Stops the countdown loop so it does not keep running or sending requests while the panel
        // is hidden.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(ChangeJinDu);
    }
    #endregion
}
