/*
 * Clicking skip sends the pass request through HBattleRequest and then hides the skip panel.
 */
using UnityEngine;

public class UIBattleSkipLogic : UIBaseLogic<UIBattleSkipPanel>
{
    protected override void InitPanel()
    {
        panel.OnSkip = delegate(GameObject go)
        {
            HBattleRequest.OnPass();
            Hide();
        };
    }
}
