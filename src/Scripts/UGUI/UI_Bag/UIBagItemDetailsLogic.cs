/*
 * Logic class for the item-details panel; its InitPanel wires nothing.
 */
using UnityEngine;

public class UIBagItemDetailsLogic : UIBaseLogic<UIBagItemDetailsPanel>
{
    protected override void InitPanel() { }
}
