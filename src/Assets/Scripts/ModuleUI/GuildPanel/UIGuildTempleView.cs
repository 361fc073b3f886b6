/*
 * Temple panel: binding builds three buy buttons from the first three UnionPrayCfg entries, and
 * each one calls OnBuyPray with its config. UpdateView grays the buttons whose pray id is in
 * templeInfo.hasPrayed and shows the temple level's icon and label. OnPray replays the pray effect
 * and refreshes.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIGuildTempleView : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    List<UIBuyBtn> Btns;
    List<UnionPrayCfg> allPray;

    UISprite Icon;
    UILabel LVLabel;
    GameObject Pray;

    protected override void OnBindPanelElements()
    {
        Btns = new List<UIBuyBtn>();
        allPray = BaseCfgHelper<UnionPrayCfgHelper, UnionPrayCfg>.instance.GetAllCfg();
        Transform btns = transform.Find("Temple");
        // allPray must hold at least three configs or the indexing throws; the button names run
        // from Btn0 to Btn2.
        for (int i = 0; i < 3; i++)
        {
            Btns.Add(new UIBuyBtn(GameObjectUtil.FindChildGO(btns, "Btn" + i), OnBuyPray, allPray[i]));
            Btns[i].UpdateBtn(allPray[i].moneyType, allPray[i].moneyValue);
        }

        Icon = GameObjectUtil.FindChildComponent<UISprite>(btns, "Icon");
        LVLabel = GameObjectUtil.FindChildComponent<UILabel>(btns, "LVLabel");
        Pray = GameObjectUtil.FindChildGO(btns, "Icon/Pray");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "closedBtn")).onClick = OnClose;
    }
    void OnBuyPray(GameObject go, params object[] orgs)
    {
        // Clicks that carry no arguments are ignored; the first argument must be the pray config.
        if (orgs == null || orgs.Length == 0)
            return;
        UnionPrayCfg item = orgs[0] as UnionPrayCfg;
        // Ids that have already been prayed send no request, which matches the grayed state that
        // UpdateView sets.
        if (UIGuildDataMgr.instance.templeInfo.hasPrayed.Contains(item.id))
            return;

        UIGuildRequest.Pray(item.id);
    }

    public void UpdateView()
    {
        UnionTempleCfg data = BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>.instance.GetCfg(UIGuildDataMgr.instance.guildData.templeLevel);
        int length = Btns.Count;
        UnionPrayCfg item;
        for (int i = 0; i < length; i++)
        {
            // Stops early when there are fewer configs than buttons.
            if (i >= allPray.Count)
                break;
            item = allPray[i];
            //界面按钮状态
            if (UIGuildDataMgr.instance.templeInfo.hasPrayed.Contains(item.id))
                ColorUtil.Gray(Btns[i].go, true);
            else
                ColorUtil.Colour(Btns[i].go);
        }

        Icon.spriteName = data.icon;
        LVLabel.text = UIGuildUtil.GetBuildLv(data.id);
    }

    protected override void OnShowPanel()
    {
        UpdateView();
        Pray.SetActive(false);
    }

    /// <summary>
    /// Callers must update templeInfo first. Turning the effect off and then on restarts it even
    /// while it is still active.
    /// </summary>
    internal void OnPray()
    {
        if (Pray != null)
        {
            Pray.SetActive(false);
            Pray.SetActive(true);
        }
        UpdateView();
    }
}
