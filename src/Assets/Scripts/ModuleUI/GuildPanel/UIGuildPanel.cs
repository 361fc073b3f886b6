/*
 * Main guild panel: outside code assigns the public click delegates, and the panel attaches them
 * to its tab buttons, the notice-edit button and, through the info and member sub-views, to those
 * views' buttons. Binding creates the sub-views and looks up widgets. Showing refreshes guild
 * info, the notice and the member list, and sets the apply and event red marks from
 * RedPointManager. Hiding disposes the member view and asks Unity to unload unused assets.
 */
using UIFramework;
using UnityEngine;

public class UIGuildPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnHeroGive;
    public UIEventListener.VoidDelegate OnGuildShop;
    public UIEventListener.VoidDelegate OnGuildEvent;
    public UIEventListener.VoidDelegate OnGuildBuild;
    public UIEventListener.VoidDelegate OnGuildBoss;
    public UIEventListener.VoidDelegate OnGetApplyList;
    public UIEventListener.VoidDelegate OnGuildSetting;
    public UIEventListener.VoidDelegate OnLevelUp;
    public UIEventListener.VoidDelegate OnPositionUp;
    public UIEventListener.VoidDelegate OnPositionDown;
    public UIEventListener.VoidDelegate OnTransfer;
    public UIEventListener.VoidDelegate OnKick;
    public UIEventListener.VoidDelegate OnHideManagement;
    public UIEventListener.VoidDelegate OnChangeNovice;

    internal UIGuildInfoView infoView;
    internal UIGuildMemberView memberView;
    GameObject EventMark;

    UILabel Notice;
    internal UIGuildTipsHeroView tipHeroView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        infoView = new UIGuildInfoView(GameObjectUtil.FindChildGO(transform,"GuildInfor"));
        memberView = new UIGuildMemberView(GameObjectUtil.FindChildGO(transform,"Panel"),this);

        Notice = GameObjectUtil.FindChildComponent<UILabel>(transform, "gonggao");
        tipHeroView = new UIGuildTipsHeroView(GameObjectUtil.FindChildGO(transform, "TipsHero"));
        // The mark sits on Btn2, the tab wired to OnGuildEvent, and SetEventMark shows or hides
        // it.
        EventMark = GameObjectUtil.FindChildGO(transform, "TapBtnPanel/Grid/Btn2/Mark");
    }

    /// <summary>
    /// onClick receives the delegate value held at this moment, so the public delegates must be set
    /// before AddDelegate runs; assigning them later does not reach the buttons. infoView and
    /// memberView must already exist from OnBindPanelElements.
    /// </summary>
    protected override void AddDelegate()
    {
        Transform tapBtnGrid = transform.Find("TapBtnPanel/Grid");
        MyEventListener.Get(GameObjectUtil.FindChildGO(tapBtnGrid, "Btn0")).onClick = OnHeroGive;
        MyEventListener.Get(GameObjectUtil.FindChildGO(tapBtnGrid, "Btn1")).onClick = OnGuildShop;
        MyEventListener.Get(GameObjectUtil.FindChildGO(tapBtnGrid, "Btn2")).onClick = OnGuildEvent;
        MyEventListener.Get(GameObjectUtil.FindChildGO(tapBtnGrid, "Btn3")).onClick = OnGuildBuild;
        MyEventListener.Get(GameObjectUtil.FindChildGO(tapBtnGrid, "Btn4")).onClick = OnGuildBoss;

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "changegongaoBtn")).onClick = OnChangeNovice;
        infoView.AddDelegate(this);
        memberView.AddDelegate(this);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
        memberView.UpdateData();
        infoView.SetApplyMark(RedPointManager.instance.GuildApplyStatus);
        SetEventMark(RedPointManager.instance.GuildEventStatus);
    }

    public void SetNotice()
    {
        Notice.text = UIGuildDataMgr.instance.guildData.Notice;
    }

    public void RefreshData()
    {
        infoView.UpdateData();
        SetNotice();
    }

    /// <summary>
    /// Updates the info view and the member list but not the notice, while RefreshData updates the
    /// info view and the notice.
    /// </summary>
    public void RefreshMember()
    {
        infoView.UpdateData();
        memberView.UpdateData();
    }

    protected override void OnHidePanel()
    {
        if (memberView != null)
            memberView.Dispose();
        base.OnHidePanel();
        // Runs after the base hide and releases assets that nothing references any more; Unity
        // performs this unload asynchronously.
        Resources.UnloadUnusedAssets();
    }

    public void SetEventMark(bool status)
    {
        EventMark.SetActive(status);
    }
}
