/*
 * Shows and hides the blocking waiting panel, and opens another panel behind it on the next frame.
 */
using UIFramework;

public class UIPanelWaiting
{
    #region interface
    public static void Show()
    {

        UIManager.Instance.ShowPanel<UIPanelWaitingPanel>(EPanelID.PanelWaiting);

    }



    public static void ShowPanel(EPanelID panelId)
    {
        UIPanelWaiting.Show();
        // Defers the open request by one frame, so it is posted after the waiting panel was shown
        // in the current frame.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () => { MessageCenter.PostMessage(EMessage.Open_View, panelId); }, false);
    }

    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.PanelWaiting);
    }
    #endregion
}
