/*
 * Controller for the material panel: closing hides it, and while observers are attached each
 * Selected_Material int goes to panel.OnItemClick.
 */
using UnityEngine;
using UIFramework;

public class UIMyMaterialLogic : UIBaseLogic<UIMyMaterialPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (g) =>
        {
            Hide();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<int>(EMessage.Selected_Material, new Handler<int>(panel.OnItemClick));

        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<int>(EMessage.Selected_Material, new Handler<int>(panel.OnItemClick));
        };
    }
}
