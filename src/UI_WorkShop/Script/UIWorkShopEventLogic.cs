/*
 * Wires the workshop event panel so that closing it hides it.
 */
using UnityEngine;

public class UIWorkShopEventLogic : UIBaseLogic<UIWorkShopEventPanel> 
{
    protected override void InitPanel()
    {
        panel.OnClose = (g) =>
        {
            Hide();
        };
    }
}
