/*
 * Drives one pass marker in a zone. It shows OpenState once progress reaches the pass's one-based
 * index. Pressing or releasing its Sprite posts TrainingCamp_Instruction with the zero-based index
 * and the press state.
 */
using UnityEngine;

public class UITrainingCampPass
{
    internal GameObject go;

    private GameObject OpenState;

    private int curIndex;

    private int trash;

    public UITrainingCampPass(GameObject go, int index)
    {
        this.go = go;
        this.curIndex = index;
        this.OpenState = GameObjectUtil.FindChild(go, "OpenState");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Sprite")).onPress = delegate(GameObject g, bool b)
        {
            MessageCenter.PostMessage(EMessage.TrainingCamp_Instruction, new object[]
			{
				index - 1,
				b
			});
        };
    }

    public void UpdateItem(int myIndex)
    {
        // Example: currIndex 4 opens passes 1 to 4 and leaves pass 5 closed.
        bool activeInHierarchy = myIndex >= this.curIndex;
        this.OpenState.SetActive(activeInHierarchy);
    }

    public int Trash
    {
        get
        {
            if (this.trash == 0)
            {
                return 0;
            }
            if (this.trash != 0)
            {
                return this.trash;
            }
            return 0;
        }
    }
}
