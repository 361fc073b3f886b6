/*
 * Ties a logic class to UIBattleCoursePanel. Its InitPanel does nothing.
 */
using UnityEngine;
using battle;
using UIFramework;

public class UIBattleCourseLogic : UIBaseLogic<UIBattleCoursePanel>
{
    protected override void InitPanel()
    {
    }
}
