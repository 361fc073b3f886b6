/*
 * Makes both the get and close buttons of the reward panel post a hide message for it.
 */
using UnityEngine;

using UIFramework;


public class UIGetRewardLogic : UIBaseLogic<UIGetRewardPanel>
{
    protected override void InitPanel()
    {
        panel.OnGet = panel.OnClose = (g) => { MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.GetReward); };
    }
}
