/*
 * Wires the upgrade popup. Close hides it, and upgrade sends the request only when gold covers
 * panel.costNum, the next level's price set in the panel's OnShowPanel.
 */
using UIFramework;
using UnityEngine;

public class UIBlessUpLvLogic : UIBaseLogic<UIBlessUpLvPanel> {

    public UIBlessUpLvLogic() : base() {
    }

    protected override void InitPanel() {
        panel.OnClose = (GameObject g) => {
            Hide();
        };
        panel.OnUpLevel = (GameObject g) => {
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Gold, panel.costNum)) {
                UIBlessRequest.UpgradeAltar(panel.vo.itemId);
            }
        };
    }



}
