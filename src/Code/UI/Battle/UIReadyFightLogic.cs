/*
 * Logic binding for the ready-fight panel, with no message observers.
 */
using UIFramework;

public class UIReadyFightLogic : UIBaseLogic<UIReadyFightPanel>
{
    protected override void InitPanel()
    {
        
    }
}
