/*
 * Turns a tap on the guide panel's hand into a Guide_On_Click message, hiding the panel first and
 * ignoring taps while CanClick is false.
 */
using UnityEngine;
using UIFramework;

public class UIGuideLogic : UIBaseLogic<UIGuidePanel> 
{ 
    protected override void InitPanel()
    {
        panel.OnHandClick = new Handler(() => { 
            if (!panel.CanClick)
                return;
            Hide();
            MessageCenter.PostMessage(EMessage.Guide_On_Click);
            panel.CanClick = false;
        });
    }
}
