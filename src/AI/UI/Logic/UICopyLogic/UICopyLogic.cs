/*
 * Drives the copy (dungeon) map panel. Opening is deferred: Show registers a one-shot listener for
 * the copy-data update and requests the data, and the real open runs only when that update
 * arrives. Once the panel exists, InitPanel hooks its button callbacks and the paired add/remove
 * observer lists that route message-center events to the map, branch and star-reward views. Copy
 * data is read from the shared copy data manager rather than stored here.
 */
using UnityEngine;
using UIFramework;

public class UICopyLogic : UIBaseLogic<UICopyPanel>
{

    //等待副本信息返回后打开副本
    private bool waiting;
    /// <summary>
    /// Kept in a field so the lambda can unregister itself by the same delegate reference it was
    /// registered with.
    /// </summary>
    private Handler callHandler;

    /// <summary>
    /// Does not open at once. It waits for the copy info reply, then calls the base Show, which
    /// applies the module-open check for EPanelID.Copy.
    /// </summary>
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        waiting = true;
        callHandler = () => 
        {
            // The flag makes the handler act once. Any later Copy_Update_Data that reaches it
            // before removal is ignored, so base.Show is not repeated.
            if (waiting)
            {
                waiting = false;
                MessageCenter.RemoveMessage(EMessage.Copy_Update_Data, callHandler);
                base.Show(mPanelId, mData);
            }
        };

        // The listener is registered before the request goes out, so a reply that arrives
        // immediately is still caught.
        MessageCenter.AddMessage(EMessage.Copy_Update_Data, callHandler);
        UICopyRequest.GetCopyInfo();
    }


    protected override void InitPanel()
    {
        // Every subscription here has an exact counterpart in RemoveObserver. Adding a handler
        // without removing it there would leave the panel's methods listening after it closes.
        this.panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<Vector2>(EMessage.Copy_Goto_Enter, OnGotoEntyer);
            MessageCenter.AddMessage(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.AddMessage<CopyBranchCfg>(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.AddMessage(EMessage.Copy_Update_Data, panel.UpdateData);
            MessageCenter.AddMessage(EMessage.Copy_On_Refresh_Branch, panel.OnRefreshBranch);
            MessageCenter.AddMessage(EMessage.Copy_StarReward_Refresh, panel.starRewardView.UpdateView);
            MessageCenter.AddMessage(EMessage.Copy_Branch_OnSelect, OnBranchSelect);
            MessageCenter.AddMessage(EMessage.Copy_On_Buy_ClearCard, panel.RefreshClearCardNum);
        };

        this.panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<Vector2>(EMessage.Copy_Goto_Enter, OnGotoEntyer);
            MessageCenter.RemoveMessage(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.RemoveMessage<CopyBranchCfg>(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.RemoveMessage(EMessage.Copy_Update_Data, panel.UpdateData);
            MessageCenter.RemoveMessage(EMessage.Copy_On_Refresh_Branch, panel.OnRefreshBranch);
            MessageCenter.RemoveMessage(EMessage.Copy_StarReward_Refresh, panel.starRewardView.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Copy_Branch_OnSelect, OnBranchSelect);
            MessageCenter.RemoveMessage(EMessage.Copy_On_Buy_ClearCard, panel.RefreshClearCardNum);
        };

        this.panel.OnDetailsBtn = (GameObject go) =>
        {
            // Opens the intro panel with the current copy's config as its data.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CopyIntor, new PanelData(copyInfo.copyCfg));
        };

        this.panel.OnGotoEnterBtn = (GameObject go) =>
        {
            // Routed through the message center to OnGotoEntyer, which moves the map to the copy's
            // configured entry point. The effect-position message that follows is sent with no
            // argument.
            MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);
            MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition);
        };

        this.panel.OnBuyClearCard = g => 
        {
            UIBagUtil.BuyClearCard();
        };
    }


    /// <summary>
    /// Closes the branch-type picker, then redraws the branch list so it shows the new selection.
    /// </summary>
    void OnBranchSelect()
    {
        panel.branchTaskListView.BranchTypePanel.HideView();
        panel.OnRefreshBranch();
    }

    void OnGotoEntyer(Vector2 value)
    {
        panel.mapView.GotoEnterPoint(value);
    }

    /// <summary>
    /// Read from the shared data manager on each access, so it always reflects the latest copy info
    /// stored there.
    /// </summary>
    public UICopyNetVo.FubenInfoSVo copyInfo{ get{ return PureSingleton<UICopyDataMgr>.instance.copyInfo; }}
}
