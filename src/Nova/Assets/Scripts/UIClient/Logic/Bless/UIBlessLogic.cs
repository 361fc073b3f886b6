/*
 * Connects the altar list panel to the message center. Refresh_Bless carries the element type to
 * RefreshPanel, and Refresh_Bless_Num redraws the stone counts. The remove callback must drop
 * exactly the handlers that the add callback registered.
 */
using UIFramework;
using UnityEngine;

public class UIBlessLogic : UIBaseLogic<UIBlessPanel>
{

    public UIBlessLogic() : base() {
        
    }

    protected override void InitPanel() {
        panel.OnClose = (GameObject g) => {
            Hide();
        };
        panel.AddObserver = () => {
            MessageCenter.AddMessage<int>(EMessage.Refresh_Bless, panel.RefreshPanel);
            MessageCenter.AddMessage(EMessage.Refresh_Bless_Num, panel.ChangeNumLabel);
        };
        panel.RemoveObserver = () => {
            MessageCenter.RemoveMessage<int>(EMessage.Refresh_Bless, panel.RefreshPanel);
            MessageCenter.RemoveMessage(EMessage.Refresh_Bless_Num, panel.ChangeNumLabel);
        };

    }


}
