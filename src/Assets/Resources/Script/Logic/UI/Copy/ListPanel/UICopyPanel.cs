/*
 * Main copy list panel. It binds the map view, the branch task list, the star reward view and the
 * labels for the next main-line level. It also exposes three button callbacks for a logic class to
 * assign. UpdateData fills everything from UICopyDataMgr.copyInfo and the player's VIP config,
 * then refreshes the branches, stars and clear-card count. OnShowPanel also posts Copy_Goto_Enter
 * and Copy_SetEffectPosition, so listeners pan the map to the enter point and place the marker.
 * OnHidePanel drops the first-drop texture and unloads unused assets.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UICopyPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies whatever value these fields hold at that moment into the listeners.
    /// Assigning them after AddDelegate has run does not change the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnDetailsBtn;
    public UIEventListener.VoidDelegate OnGotoEnterBtn;
    public UIEventListener.VoidDelegate OnBuyClearCard;

    public UICopyMapView mapView;
    public UIBranchTaskListView branchTaskListView;
    Transform branchTf;
    UISprite Border;
    UITexture firstMasterIcon;
    UILabel levelNameLabel;
    UILabel levelNoteLabel;
    UILabel canCompleteNum;
    UILabel OpenLvLabel;
    UILabel ClearNum;
    GameObject ClearCard;
    UILabel CouponNum;

    internal UICopyStarRewardView starRewardView;

    public UICopyNetVo.FubenInfoSVo copyInfo
    {
        get
        {
            return PureSingleton<UICopyDataMgr>.instance.copyInfo;
        }
    }

    public UICopyPanel()
    {
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.None;		//没有背景图
    }

    protected override void OnBindPanelElements()
    {
        // The child views are created once here and keep their own widget references for the
        // panel's lifetime.
        mapView = new UICopyMapView(this, transform.Find("MapAndEnter/SroryMap").gameObject);
        branchTaskListView = new UIBranchTaskListView(this, transform.Find("Branch").gameObject);
        starRewardView = new UICopyStarRewardView(GameObjectUtil.FindChildGO(transform, "StarAndBaox"));

        branchTf = transform.Find("Branch");
        firstMasterIcon = transform.Find("Guide_Copy_Thread/FirstMasterIcon").GetComponent<UITexture>();
        Border = GameObjectUtil.FindChildComponent<UISprite>(transform, "Guide_Copy_Thread/Border");
        levelNameLabel = transform.Find("Guide_Copy_Thread/LevelName").GetComponent<UILabel>();
        levelNoteLabel = transform.Find("Guide_Copy_Thread/LevelNote").GetComponent<UILabel>();
        OpenLvLabel = transform.Find("Guide_Copy_Thread/OpenLv").GetComponent<UILabel>();
        canCompleteNum = transform.Find("Branch/Title/CanComplete/Num").GetComponent<UILabel>();

        ClearCard = GameObjectUtil.FindChildGO(transform, "ClearCard");
        ClearNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "ClearCard/Label");
        CouponNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Guide_Copy_Thread/NeedItem/Value");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("Guide_Copy_Thread/ShowBtn").gameObject).onClick = OnDetailsBtn;
        MyEventListener.Get(transform.Find("Guide_Copy_Thread").gameObject).onClick = OnGotoEnterBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClearCard/AddBtn")).onClick = OnBuyClearCard;
    }

    protected override void OnShowPanel()
    {
        UpdateData();
        branchTaskListView.BranchTypePanel.HideView();
        MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);
        MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition);
    }

    public void UpdateData()
    {
        // With no first-drop item, the icon loads from an empty name and the border uses quality
        // 1.
        firstMasterIcon.mainTexture = AssetMgr.LoadIcon(copyInfo.firstDropItemCfg == null ? string.Empty : copyInfo.firstDropItemCfg.icon);
        Border.spriteName = BagItemUtil.GetBorderName(copyInfo.firstDropItemCfg == null ? 1 : copyInfo.firstDropItemCfg.MinType);
        levelNameLabel.text = copyInfo.copyCfg.titleDes;
        levelNoteLabel.text = copyInfo.copyCfg.description;
        OpenLvLabel.text = Language.text("UI_Copy_NeedForce", copyInfo.copyCfg.NeedForce);
        // Shows branches finished today against the daily branch allowance of the player's VIP
        // level.
        canCompleteNum.text = TextUtil.GetProgressText(copyInfo.currFinishNum, BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(PlayerData.playerVo.vipLevel).num_branch_everyday, false);
        // The branch area is shown only when CurrentBranchType is positive.
        branchTf.gameObject.SetActive(PureSingleton<UICopyDataMgr>.instance.CurrentBranchType > 0);

        CouponNum.text = copyInfo.copyCfg.needTicket.ToString();
        OnRefreshBranch();
        starRewardView.UpdateView();

        RefreshClearCardNum();

        UpdateStar();
    }

    /// <summary>
    /// Star i is shown when difficulty is greater than i; for example, difficulty 2 shows Star0 and
    /// Star1. Children must be named Star0, Star1 and so on.
    /// </summary>
    void UpdateStar()
    {
        Transform tf = transform.Find("Guide_Copy_Thread/Grid");
        GameObject go;
        for (int i = 0; i < tf.childCount; i++)
        {
            go = GameObjectUtil.FindChildGO(tf, "Star" + i);
            go.SetActive(copyInfo.copyCfg.difficulty > i);
        }
    }

    public void OnRefreshBranch()
    {
        // When reached through OnShowPanel, Copy_Goto_Enter is posted here and then again by
        // OnShowPanel itself.
        MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);
        // The marker is placed on the main entry before the branch items are rebuilt.
        mapView.SetEffectPosition();
        mapView.UpdateData();
        branchTaskListView.UpdateData();
    }

    protected override void OnHidePanel()
    {
        if (mapView != null)
            mapView.Dispose();
        if (branchTaskListView != null)
            branchTaskListView.Dispose();
        // Unity's bool check is false for a destroyed component as well as for null.
        if (firstMasterIcon)
        {
            firstMasterIcon.mainTexture = null;
        }
        base.OnHidePanel();
        // Runs after the texture reference is cleared, so that texture can be unloaded too.
        Resources.UnloadUnusedAssets();
    }
    public void RefreshClearCardNum()
    {
        List<CopyBranchCfg> list = CopyBranchCfgHelper.instance.GetCfgByStep(PureSingleton<UICopyDataMgr>.instance.CurrentBranchType);
        // The clear-card row is shown only when the current branch type has branch configs.
        ClearCard.SetActive(list.Count > 0);
        if (list.Count > 0)
        {
            ClearNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.ClearCard).ToString();
        }
    }
}
