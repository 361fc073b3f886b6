/*
 * Connects the Operate panel to MessageCenter: InitPanel gives the panel an AddObserver and a
 * RemoveObserver delegate that subscribe and unsubscribe the panel's refresh methods for the
 * messages UIOperateDataMgr posts. The two lists mirror each other pair for pair, so a handler
 * added to one must also go into the other or it stays registered after removal.
 */
using UIFramework;

public class UIOperateLogic : UIBaseLogic<UIOperatePanel>
{
    private int trash;

    protected override void InitPanel()
    {
        #region 消息注册
        // Each message maps to one view refresh; Reresh_Operate_Panel carries a UIOperateType that
        // picks the page to redraw.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Refresh_Seven, panel.RefreshSevenView);
            MessageCenter.AddMessage<UIOperateType>(EMessage.Reresh_Operate_Panel, panel.RefreshPanel);
            MessageCenter.AddMessage(EMessage.Refresh_Card, panel.RefreshCardView);
            MessageCenter.AddMessage(EMessage.Refresh_Cumulative, panel.RefreshCumulativeView);
            MessageCenter.AddMessage(EMessage.Refresh_Festivalative, panel.RefreshBuyActivityView);
            MessageCenter.AddMessage(EMessage.Refresh_Collet, panel.RefreshCollectActivityView);
            MessageCenter.AddMessage(EMessage.Refresh_State, panel.CheckBtnState);
            // The seven-day red point goes to this logic's SetSevenPoint rather than to a panel
            // method.
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_SevenSign, SetSevenPoint);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_Seven, panel.RefreshSevenView);
            MessageCenter.RemoveMessage<UIOperateType>(EMessage.Reresh_Operate_Panel, panel.RefreshPanel);
            MessageCenter.RemoveMessage(EMessage.Refresh_Card, panel.RefreshCardView);
            MessageCenter.RemoveMessage(EMessage.Refresh_Cumulative, panel.RefreshCumulativeView);
            MessageCenter.RemoveMessage(EMessage.Refresh_Festivalative, panel.RefreshBuyActivityView);
            MessageCenter.RemoveMessage(EMessage.Refresh_Collet, panel.RefreshCollectActivityView);
            MessageCenter.RemoveMessage(EMessage.Refresh_State, panel.CheckBtnState);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_SevenSign, SetSevenPoint);
        };
        #endregion
    }

    private void SetSevenPoint(bool state)
    {
        // Shows or hides the first entry of the panel's marks according to the posted state.
        panel.marks[0].SetActive(state);
    }

    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }
            else if (trash != 0)
            {
                return trash;
            }
            return 0;
        }
    }
}
