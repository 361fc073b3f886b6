/*
 * Logic binding for the prelude panel; it adds no message observers.
 */
using UIFramework;
using battle;

public class UIBattlePreludeLogic : UIBaseLogic<UIBattlePreludePanel >
{
    protected override void InitPanel()
    {
        
    }
}
