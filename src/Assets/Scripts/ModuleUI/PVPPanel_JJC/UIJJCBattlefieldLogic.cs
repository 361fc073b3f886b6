/*
 * Wires the battlefield panel's callbacks: closing posts a Hide_View message for this panel, and
 * the observer pair adds and removes RefreshBtnState as the handler for JJC_ShareBattle messages.
 */
using UIFramework;
using UnityEngine;

public class UIJJCBattlefieldLogic : UIBaseLogic<UIJJCBattlefieldPanel>
{

    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.JJCBattlefield);
        };
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage<string>(EMessage.JJC_ShareBattle, panel.RefreshBtnState);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage<string>(EMessage.JJC_ShareBattle, panel.RefreshBtnState);
        };
    }
}
