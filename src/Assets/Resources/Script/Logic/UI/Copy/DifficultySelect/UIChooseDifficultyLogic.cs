/*
 * Difficulty panel logic that only hides the panel when its close callback fires.
 */
using UnityEngine;

public class UIChooseDifficultyLogic : UIBaseLogic<UIChooseDifficultyPanel> {

    protected override void InitPanel()
    {
        panel.OnClose = delegate{
            Hide();
        };
    }

}
