/*
 * Builds one UITopupBoxItem for each child of Baoxiang/Panel/Grid and, each time the panel is
 * shown, binds them in order to the treasure configs of SiteType.Topup. Each box item then handles
 * its own purchase click, preview click and free-open countdown.
 */
using GameFramework;

using System.Collections.Generic;

/// <summary>
/// 充值专区宝箱界面
/// </summary>
public class UITreasurePanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    List<UITopupBoxItem> BoxList = new List<UITopupBoxItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        var Boxes = transform.Find("Baoxiang/Panel/Grid");
        for (int i = 0; i < Boxes.childCount; ++i)
        {
            // Children are looked up by name, so the i-th child must be named Baoxiang plus i,
            // starting at Baoxiang0.
            BoxList.Add(new UITopupBoxItem(GameObjectUtil.FindChildGO(Boxes, "Baoxiang" + i)));
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_TAS_CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        RefreshBox();
    }

    internal void RefreshBox()
    {
        List<TreasureTypeCfg> list = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetCfgByType(SiteType.Topup);

        // The loop runs over the boxes, so the config list needs at least as many entries as there
        // are boxes; config i goes to box Baoxiang i.
        for (int i = 0; i < BoxList.Count; i++)
        {
            BoxList[i].UpdateItem(list[i]);
        }
    }
}
