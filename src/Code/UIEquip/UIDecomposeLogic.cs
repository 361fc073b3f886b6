/*
 * Sets up the decompose panel's buttons. Confirm sends a decompose request for the panel's equip
 * uid and closes the panel at once; cancel only closes it.
 */
using UnityEngine;

public class UIDecomposeLogic : UIBaseLogic<UIDecomposePanel>
{
    protected override void InitPanel()
    {
        panel.OnDecompose = (g) => {
            // 分解卡牌
            UIEquipRequest.DecomposeEquip(panel.equip.uid);
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Decompose);
        };
        // 关闭面板
        panel.OnCancel = (g) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Decompose); };
    }
}
