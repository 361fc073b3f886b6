/*
 * Drives one training camp reward box, whose three child objects show its locked, unopened or
 * opened state. A click on an unopened box asks the server to open it. Pressing or releasing the
 * box posts TrainingCamp_BoxInstruction with its index and the press state.
 */
using UIFramework;
using UnityEngine;

public class UITrainingCampBox
{
	GameObject Locked;
	GameObject UnopenBtn;
	GameObject Open;

	int curIndex;

	TrainingCampBoxState CurState;

	public UITrainingCampBox(GameObject go, int index)
	{
		Locked = GameObjectUtil.FindChild(go, "Locked");
		UnopenBtn = GameObjectUtil.FindChild(go, "UnopenBtn");
		Open = GameObjectUtil.FindChild(go, "Open");
		curIndex = index;
		
		MyEventListener.Get(go).onClick = (g) =>
		{
			if (CurState == TrainingCampBoxState.unopen)
			{
				UITrainingCampRequest.OpenBox(curIndex);
			}
		};
		MyEventListener.Get(go).onPress = (g, b) =>
		{
			MessageCenter.PostMessage(EMessage.TrainingCamp_BoxInstruction, curIndex, b);
		};

		// Starts locked until a real state is supplied.
		UpdateState();
	}
	/// <summary>
	/// Each child is active only for its matching state, and CurState gates the click handler.
	/// </summary>
	public void UpdateState(TrainingCampBoxState state = TrainingCampBoxState.locked)
	{
		CurState = state;

		Locked.SetActive(state == TrainingCampBoxState.locked);
		UnopenBtn.SetActive(state == TrainingCampBoxState.unopen);
		Open.SetActive(state == TrainingCampBoxState.open);
	}
}
