
/// <summary>
/// Panel for editing the guild notice through a single input field; close and save actions come
/// from delegates, and the input is filled from the stored guild notice.
/// </summary>
public class UIGuildChangeNoticePanel : UIFramework.UIBasePanel
{
    internal UIInput NoticeInput;
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnChange;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        NoticeInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "Panel/Input");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
    }

    /// <summary>
    /// Reloads the stored notice each time the panel is shown, discarding any text left unsaved.
    /// </summary>
    protected override void OnShowPanel()
    {
        NoticeInput.value = PureSingleton<UIGuildDataMgr>.instance.guildData.Notice;
    }
}
