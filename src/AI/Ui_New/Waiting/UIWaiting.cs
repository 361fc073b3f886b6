/*
 * Static front for the timed waiting panel. The wait time in seconds is passed as panel data, and
 * a flag tracks whether it was last shown or hidden.
 */
using UIFramework;

public class UIWaiting
{
    /// <summary>
    /// Seconds before the waiting panel triggers a relogin when no time is given.
    /// </summary>
    private const float DefaultWaitTime = 15;

    #region interface

    /// <summary>
    /// Mirrors only calls made through this class, so closing the panel by another path leaves it
    /// true.
    /// </summary>
    public static bool isShowing = false;

    public static void Show()
    {
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new PanelData(DefaultWaitTime));
        isShowing = true;
    }

    public static void Show(float waitTime)
    {
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new PanelData(waitTime));
        isShowing = true;
    }

    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.Waiting);
        isShowing = false;
    }
    #endregion
}
