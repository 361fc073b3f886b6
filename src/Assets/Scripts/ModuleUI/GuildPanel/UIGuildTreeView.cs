/*
 * World-tree panel and base class of the smelt view. Outside code sets the public delegates, which
 * are wired to two action buttons, a reward button and a close button. UpdateView recomputes
 * button states, cost, progress, icon and level from UIGuildDataMgr.worldTree and the tree and
 * fertilize configs. OnFeed replays the watering effect and refreshes.
 */
using UIFramework;
using UnityEngine;

public class UIGuildTreeView : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnBtn1;
    public UIEventListener.VoidDelegate OnBtn2;
    public UIEventListener.VoidDelegate OnGetReward;

    /// <summary>
    /// These fields are protected so that a subclass can bind its own widgets and still use the
    /// base AddDelegate.
    /// </summary>
    protected UISprite JinduLine;
    protected UILabel JinduText;
    protected UILabel CostNum;
    protected GameObject Btn1;
    protected GameObject Btn2;
    protected GameObject Btn_GetReward;
    protected UISprite Icon;
    protected UILabel LVLabel;
    GameObject jiaoshui;

    /// <summary>
    /// Each UpdateView rebuilds this internal state, which other guild code can read.
    /// </summary>
    internal UIGuildNetVo.WorldTreeSVo data;
    internal UnionTreeCfg treeCfg;
    internal FertilizeNumCfg ferCurCfg;
    FertilizeNumCfg ferLastCfg;

    protected override void OnBindPanelElements()
    {
        JinduLine = GameObjectUtil.FindChildComponent<UISprite>(transform, "worldTree/JINdu/jindutiao");
        JinduText = GameObjectUtil.FindChildComponent<UILabel>(transform, "worldTree/JINdu/jindu");
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "worldTree/Btn2/zuan/CostNum");
        Btn1 = GameObjectUtil.FindChildGO(transform, "worldTree/Btn1");
        Btn2 = GameObjectUtil.FindChildGO(transform, "worldTree/Btn2");
        Btn_GetReward = GameObjectUtil.FindChildGO(transform, "worldTree/baidong/Btn_GetReward");
        Icon = GameObjectUtil.FindChildComponent<UISprite>(transform, "worldTree/Icon");
        LVLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "worldTree/LVLabel");
        jiaoshui = GameObjectUtil.FindChildGO(transform, "worldTree/Icon/jiaoshui");
    }

    /// <summary>
    /// Btn1, Btn2 and Btn_GetReward must be bound first, and the delegates are copied at this
    /// point.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(Btn1).onClick = OnBtn1;
        MyEventListener.Get(Btn2).onClick = OnBtn2;
        MyEventListener.Get(Btn_GetReward).onClick = OnGetReward;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "closedBtn")).onClick = OnClose;
    }

    public virtual void UpdateView()
    {
        data = UIGuildDataMgr.instance.worldTree;
        treeCfg = BaseCfgHelper<UnionTreeCfgHelper, UnionTreeCfg>.instance.GetCfg(data.currLevel);

        ferLastCfg = BaseCfgHelper<FertilizeNumCfgHelper, FertilizeNumCfg>.instance.GetLast();
        // The tree is full once its maturity reaches the level's need; Btn1 grays when the tree
        // has already been watered or is full.
        var full = data.currMaturityPoint >= treeCfg.needMature;
        // When fertilizeNum equals the last config id no further fertilizing remains, so ferCurCfg
        // is null and Btn2 grays; e.g. fertilizeNum 1 loads config 2.
        if (data.fertilizeNum == ferLastCfg.id)
            ferCurCfg = null;
        else
            ferCurCfg = BaseCfgHelper<FertilizeNumCfgHelper, FertilizeNumCfg>.instance.GetCfg(data.fertilizeNum + 1);
        //界面按钮状态
        if (data.watering|| full) ColorUtil.Gray(Btn1, true);
        else ColorUtil.Colour(Btn1);
        if (ferCurCfg == null||full) ColorUtil.Gray(Btn2, true); else
            ColorUtil.Colour(Btn2);
        // The reward button shows only when the tree is full and the reward has not yet been
        // picked.
        Btn_GetReward.SetActive(full&&!UIGuildDataMgr.instance.worldTree.pick);

        // Falls back to the last config's price when no next entry remains.
        CostNum.text = ferCurCfg == null ? ferLastCfg.needDiamond.ToString() : ferCurCfg.needDiamond.ToString();
        // E.g. 30 of 120 maturity fills 0.25; the float cast avoids integer division.
        JinduLine.fillAmount = data.currMaturityPoint / (float)treeCfg.needMature;
        JinduText.text = TextUtil.GetProgressText(data.currMaturityPoint, treeCfg.needMature);
        Icon.spriteName = treeCfg.icon;
        LVLabel.text = UIGuildUtil.GetBuildLv(treeCfg.id);
    }

    protected override void OnShowPanel()
    {
        UpdateView();
        NGUITools.SetActive(jiaoshui, false);
    }

    /// <summary>
    /// Callers must update worldTree first, because UpdateView rereads it.
    /// </summary>
    internal void OnFeed()
    {
        if (jiaoshui != null)
        {
            NGUITools.SetActive(jiaoshui, false);
            NGUITools.SetActive(jiaoshui, true);
        }
        UpdateView();
    }
}
