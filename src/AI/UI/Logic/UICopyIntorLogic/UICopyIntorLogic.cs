/*
 * Logic for the copy intro panel, which needs no extra wiring.
 */
using UnityEngine;

public class UICopyIntorLogic : UIBaseLogic<UICopyIntorPanel>
{
    protected override void InitPanel()
    {
    }
}
