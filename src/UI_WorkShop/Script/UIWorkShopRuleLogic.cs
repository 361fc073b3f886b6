/*
 * Wires the workshop rule panel so that closing it hides it.
 */
using UnityEngine;

public class UIWorkShopRuleLogic : UIBaseLogic<UIWorkShopRulePanel>  
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            Hide();
        };
    }
}
