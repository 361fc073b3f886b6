/*
 * Logic binding for the fight-complete panel, with no message observers.
 */
using UIFramework;

public class UICompleteFightLogic : UIBaseLogic<UICompleteFightPanel>
{
    protected override void InitPanel()
    {
        
    }
}
