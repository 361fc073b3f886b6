/*
 * Draws one altar cell in the list grid. UpdateItem first clears every section, then shows either
 * the build section for a level 0 altar or the detail section with level, stone icon, card icon,
 * capacity and stock slots. It also shows the upgrade button when the next level is within reach.
 * The upgrade button opens the upgrade popup, and tapping a cell above level 0 opens the exchange
 * popup; both pass the altar value held in data.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIJiTanItem : GridPartItem, IDispose {

    /// <summary>
    /// The altar last passed to UpdateItem. The click handlers read it when clicked, so they act on
    /// the current data.
    /// </summary>
    private UIBlessNetVo.BlessAltarVo data;
    private UILabel name;
    private UILabel level;
    private UILabel costLabel;

    private UISprite costIcon;
    private UITexture cardIcon;

    GameObject canBuild; //养成祭坛
    GameObject partt; //已有祭坛
    GameObject buildBtn; //出现在养成祭坛内的 升级祭坛
    private UISprite Icon;
    private UISprite buildingBJ;
    private List<GameObject> kucun = new List<GameObject>();
    private List<GameObject> kucunDi = new List<GameObject>();
    public UIJiTanItem()
        : base() {
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs) {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "DI");
        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "NameLabel");
        level = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Partt/LV/Label");
        costIcon = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "Partt/Duihuan/Cost");
        cardIcon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "Partt/Duihuan/Change/Texture");
        // The slot lists expect children named Kucundian0 and Sprite0 onward, by index. They are
        // bound once, so a changed prefab needs matching names.
        Transform tKucun = go.transform.Find("Partt/KuCunGrid");
        for (int i = 0; i < tKucun.childCount; i++) {
            kucun.Add(tKucun.Find("Kucundian" + i).gameObject);
        }
        Transform tKucunDi = go.transform.Find("Partt/kucundi");
        for (int i = 0; i < tKucunDi.childCount; i++) {
            kucunDi.Add(tKucunDi.Find("Sprite" + i).gameObject);
        }
        canBuild = GameObjectUtil.FindChildGO(go.transform, "CanBuild");
        partt = GameObjectUtil.FindChildGO(go.transform, "Partt");
        buildBtn = GameObjectUtil.FindChildGO(go.transform, "CanBuildBtn");
        costLabel = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Partt/Duihuan/Cost/NumLabel");
        Icon = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "DI/BuddingIcon");
        buildingBJ = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "DI/BuddingAttrib");
        MyEventListener.Get(buildBtn).onClick = delegate(GameObject g) {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Bless_LevelUp, new PanelData(data));
        };
        // Tapping a level 0 altar does nothing; any other level opens the exchange popup.
        MyEventListener.Get(GameObjectUtil.FindChildGO(go.transform, "DI")).onClick = delegate(GameObject g) {
            if (data.level != 0) {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Bless_Exchange, new PanelData(data));
            }
        };
    }
    /// <summary>
    /// Grid entry point; the cast gives the altar value that the click handlers use.
    /// </summary>
    public override void UpdateItem(object itemData)
    {
        data = itemData as UIBlessNetVo.BlessAltarVo;
        UpdateItem(data);
    }

    public void UpdateItem(UIBlessNetVo.BlessAltarVo vo) {
        // Resets the upgrade button and both sections first, because the same item is redrawn with
        // new data and only the matching parts are switched back on.
        HideAll();
        ItemCfg pcsCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(vo.itemId);
        if (pcsCfg == null) {
            OutLog.Log("ItemCfg Is Null, Id is" + vo.itemId);
            return;
        }
        PcsCompoundCfg cfg = BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.GetCfg(pcsCfg.useArg);
        name.text = Language.text("UI_JiTan_Name", cfg.TargetCardCfg.name);


        // The upgrade button shows only below level 5, and only when the player's level and VIP
        // reach the next row's requirements.
        if (vo.level < 5 && PlayerData.playerVo.level >= BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level+1).needLevel &&
                PlayerData.playerVo.vipLevel >= BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level + 1).needVip) {
            buildBtn.SetActive(true);
        } 
        // Sprite names are built from enum values, so element 2 and career 3 give JT_2_3 and JD_2.
        Icon.spriteName = "JT_" + (int)cfg.TargetCardCfg.element + "_" + (int)cfg.TargetCardCfg.career;
        buildingBJ.spriteName = "JD_" + (int)cfg.TargetCardCfg.element;
        if (vo.level == 0) {
            canBuild.SetActive(true);
        } else {
            partt.SetActive(true);
            level.text = Language.text("UI_JiTan_Level", vo.level);
            // Only the three stone types set the icon; any other type keeps the sprite from
            // earlier data.
            switch (pcsCfg.stoneType) {
                case StoneType.Blue:
                    costIcon.spriteName = "图标-英灵石蓝";
                    break;
                case StoneType.Orange:
                    costIcon.spriteName = "图标-英灵石黄";
                    break;
                case StoneType.Purple:
                    costIcon.spriteName = "图标-英灵石紫";
                    break;
            }
            cardIcon.mainTexture = AssetMgr.LoadIcon(cfg.TargetCardCfg.icon);
            // Capacity slots use the current level's fragment count and stock slots use currStock.
            // For example, fragment 4 and stock 1 show four backgrounds and one filled slot.
            for (int i = 0; i < kucunDi.Count; i++) {
                if (i < BaseCfgHelper<AltarCfgHelper, AltarCfg>.instance.GetCfg(vo.level).fragment) {
                    kucunDi[i].SetActive(true);
                } else {
                    kucunDi[i].SetActive(false);
                }
            }
            for (int i = 0; i < kucun.Count; i++) {
                if (i < vo.currStock) {
                    kucun[i].SetActive(true);
                } else {
                    kucun[i].SetActive(false);
                }
            }
            // Every built altar shows the same fixed per-exchange stone cost.
            costLabel.text = WorldRule.bless_exchange_need_count.ToString();
        }
       
    }
    void TimeChange() {
        if (data.produceTime - TimerManager.serviceTime < 0) {
            UIBlessRequest.GetBlessAltarInfo(PureSingleton<UIBlessDataMgr>.instance.type);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
        }
    }
    public void HideAll() {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
        buildBtn.SetActive(false);
        canBuild.SetActive(false);
        partt.SetActive(false);
    }

    public void Dispose() {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
    }
}
