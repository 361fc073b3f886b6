/*
 * Camera rotation buttons for the battle screen: each click posts Battle_Rotate_Next_Angle with a
 * direction flag and leaves the rotation to whoever handles that message.
 */
using UnityEngine;
using battle;
using UIFramework;

public class UIBattleCameraPanel
{
    private UIGroupUnit cameraAngle;
    private UIButton TurnLBtn;
    private UIButton TurnRBtn;

    private Transform transform;

    public UIBattleCameraPanel(Transform transform)
    {
        this.transform = transform;

        TurnLBtn = transform.Find("TurnLBtn").GetComponent<UIButton>();
        TurnRBtn = transform.Find("TurnRBtn").GetComponent<UIButton>();

        MyEventListener.Get(TurnLBtn.gameObject).onClick = OnLeftClick;
        MyEventListener.Get(TurnRBtn.gameObject).onClick = OnRightClick;
    }

    public void OnShowPanel()
    {
        transform.gameObject.SetActive(true);
    }

    public void OnHidePanel()
    {
        transform.gameObject.SetActive(false);
    }

    private void OnLeftClick(GameObject go)
    {
        // false is posted for the left button and true for the right one.
        MessageCenter.PostMessage(EMessage.Battle_Rotate_Next_Angle, false);
    }

    private void OnRightClick(GameObject go)
    {
        MessageCenter.PostMessage(EMessage.Battle_Rotate_Next_Angle, true);

    }
}
