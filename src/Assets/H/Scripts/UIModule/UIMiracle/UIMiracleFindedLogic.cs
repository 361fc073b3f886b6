/*
 * Maps the found-boss panel's buttons to KillBoss: escape passes false and fight passes true.
 */
using UIFramework;
using UnityEngine;

public class UIMiracleFindedLogic : UIBaseLogic<UIMiracleFindedPanel>
{
    protected override void InitPanel()
    {
        panel.OnEscape = delegate (GameObject g)
        {
            panel.KillBoss(false);
        };
        panel.OnFight = delegate (GameObject g)
        {
            panel.KillBoss(true);
        };
    }
}
