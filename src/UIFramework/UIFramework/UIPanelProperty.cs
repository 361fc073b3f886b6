/*
 * Per-panel settings: the layer a panel belongs to and its background mode, defaulting to
 * Secondary with no background. UIBasePanel lets only First panels set navigation and the current
 * panel, and dismisses the waiting indicator whenever a panel other than a Waiting one is shown.
 */
namespace UIFramework
{
    /// <summary>
    /// 界面所在的层级
    /// </summary>
    public enum UIPanelType
    {
        MainCity,
        Fixed,
        First,
        TopBar,
        Secondary,
        Guide,
        Waiting,
        Dialog,
    }

    /// <summary>
    /// 界面背景：透明/不透明/模糊，点击是否响应
    /// </summary>
    public enum UIPanelBgMode
    {
        None,
        TransparentBg_Event,
        TransparentBg_NotEvent,
        NotTransparentBg_Event,
        NotTransparentBg_NotEvent,
        NotTransparent_NotBg,
        IndistinctBg_Event,
        IndistinctBg_NotEvent,
    }

    public class UIPanelProperty
    {
        public UIPanelType panelType = UIPanelType.Secondary;

        public UIPanelBgMode bgMode = UIPanelBgMode.None;
    }
}
