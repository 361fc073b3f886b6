/// <summary>
/// Dialog whose button setup shows only the confirm button, leaving cancel and close buttons
/// untouched.
/// </summary>
public class UIOneBtnDialogPanel : UIDialogPanel
{
    protected override void SetBtn(UIDialogData data)
    {
        onBtnClick = data.onOKClick;
        Buttons[0].gameObject.SetActive(true);
        ButtonsLab[0].text = Language.text(data.Btn_Yes);
        MyEventListener.Get(gameObject).onClick = null;
    }
}
