/*
 * Logic for the embattle panel; it wires no panel callbacks.
 */
using UIFramework;

public class UIJJCEmbattleLogic : UIBaseLogic<UIJJCEmbattlePanel>
{
    protected override void InitPanel()
    {
    }
}
