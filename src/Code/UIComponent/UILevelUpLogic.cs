/*
 * Makes the level-up panel's close button post a hide message for that panel.
 */
using UnityEngine;

using UIFramework;
// 升级界面
public class UILevelUpLogic : UIBaseLogic<UILevelUpPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (g) => MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LevelUp);
    }
}
