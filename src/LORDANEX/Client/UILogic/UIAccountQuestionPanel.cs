/*
 * The question-binding dialog is split in two. The panel binds two inputs and two buttons, and the
 * logic class supplies the button actions. Confirm sends the trimmed question and answer through
 * UIAccountRequest.BindQuestion. The panel then closes only when UIAccountReception gets a success
 * and posts Hide_View, while Close posts that same message directly.
 */
using UIFramework;

/// <summary>
/// 绑定密保问题
/// </summary>
public class UIAccountQuestionPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnConfirm;
    public UIEventListener.VoidDelegate OnClose;

    internal UIInput questionInput;
    internal UIInput answerInput;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        questionInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "QuestionInput");
        answerInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "AnswerInput");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnConfirm;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }
}

public class UIAccountQuestionLogic : UIBaseLogic<UIAccountQuestionPanel>
{
    protected override void InitPanel()
    {
        // Empty values are not checked here and are sent to the server as they are.
        panel.OnConfirm = g => UIAccountRequest.BindQuestion(panel.questionInput.value.Trim(), panel.answerInput.value.Trim());
        panel.OnClose = g => MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.AccountQuestion);
    }
}
