/*
 * Smelting-furnace version of the tree panel: it binds the inherited widgets under Smelting and
 * recomputes buttons, cost and progress from UIGuildDataMgr.smeltingInfo. The base AddDelegate
 * wires the same OnBtn1, OnBtn2, OnGetReward and OnClose delegates to these widgets.
 */
using UnityEngine;

public class UIGuildSmeltView : UIGuildTreeView
{
    internal UIGuildNetVo.SmeltingFurnaceSVo sfdata;
    internal UnionSmelteCfg smelteCfg;
    internal SparNumCfg sparCurCfg;
    SparNumCfg sparLastCfg;
    GameObject Smelt;

    /// <summary>
    /// The base jiaoshui field stays unbound here; OnShowPanel and OnSmelt use the local Smelt
    /// effect instead.
    /// </summary>
    protected override void OnBindPanelElements()
    {
        JinduLine = GameObjectUtil.FindChildComponent<UISprite>(transform, "Smelting/JINdu/jindutiao");
        JinduText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Smelting/JINdu/jindu");
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Smelting/Btn2/zuan/CostNum");
        Btn1 = GameObjectUtil.FindChildGO(transform, "Smelting/Btn1");
        Btn2 = GameObjectUtil.FindChildGO(transform, "Smelting/Btn2");
        Btn_GetReward = GameObjectUtil.FindChildGO(transform, "Smelting/Btn_GetReward");
        Icon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Smelting/Icon");
        LVLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Smelting/LVLabel");
        Smelt = GameObjectUtil.FindChildGO(transform, "Smelting/Icon/Smelt");
    }

    public override void UpdateView()
    {
        sfdata = UIGuildDataMgr.instance.smeltingInfo;
        smelteCfg = smelteCfg = BaseCfgHelper<UnionSmelteCfgHelper, UnionSmelteCfg>.instance.GetCfg(sfdata.furnaceLevel);
        sparLastCfg = BaseCfgHelper<SparNumCfgHelper, SparNumCfg>.instance.GetLast();
        // When sparNum equals the last config id there is no next paid smelt, so sparCurCfg is
        // null and Btn2 grays; otherwise the next entry is used, e.g. sparNum 2 loads config 3.
        if(sfdata.sparNum == sparLastCfg.id)
            sparCurCfg =null;
        else
        sparCurCfg = BaseCfgHelper<SparNumCfgHelper, SparNumCfg>.instance.GetCfg(sfdata.sparNum + 1);

        // The furnace is full once its launch points reach the level's need; then both buttons
        // gray and the reward button shows unless isCoin is set.
        var full = sfdata.currFurnaceLaunchPoint >= smelteCfg.needLaunch;
        //界面按钮状态
        if (sfdata.isMineral || full) ColorUtil.Gray(Btn1, true);else
            ColorUtil.Colour(Btn1);
        if (sparCurCfg == null||full) ColorUtil.Gray(Btn2, true); else
            ColorUtil.Colour(Btn2);
        Btn_GetReward.SetActive(full &&!sfdata.isCoin);

        // With no next entry, the label still shows the last config's price.
        CostNum.text = sparCurCfg==null? sparLastCfg.needDiamond.ToString(): sparCurCfg.needDiamond.ToString();
        // The float cast avoids integer division, e.g. 45 of 90 launch points fills 0.5.
        JinduLine.fillAmount = sfdata.currFurnaceLaunchPoint / (float)smelteCfg.needLaunch;
        JinduText.text = TextUtil.GetProgressText(sfdata.currFurnaceLaunchPoint, smelteCfg.needLaunch);
        Icon.spriteName = smelteCfg.icon;
        LVLabel.text = UIGuildUtil.GetBuildLv(smelteCfg.id);
    }

    protected override void OnShowPanel()
    {
        UpdateView();
        NGUITools.SetActive(Smelt, false);
    }

    /// <summary>
    /// Callers must update smeltingInfo first, because UpdateView rereads it. The effect is
    /// deactivated and then activated so that it restarts even while it is still active.
    /// </summary>
    internal void OnSmelt()
    {
        if (Smelt != null)
        {
            NGUITools.SetActive(Smelt, false);
            NGUITools.SetActive(Smelt, true);
        }
        UpdateView();
    }
}
