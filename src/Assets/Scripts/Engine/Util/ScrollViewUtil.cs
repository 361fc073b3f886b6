/// <summary>
/// Forwards to the scroll view's own ResetPositionToTop.
/// </summary>
public static class ScrollViewUtil
{
    public static void ResetPositionToTop(UIScrollView scrollView)
    {
        scrollView.ResetPositionToTop();
    }
}
