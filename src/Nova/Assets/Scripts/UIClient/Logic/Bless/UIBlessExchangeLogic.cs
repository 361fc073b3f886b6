/*
 * Wires the exchange popup's buttons. Close hides it, the single button requests one exchange, and
 * the multi button requests panel.times, the count the panel worked out when it was shown.
 */
using UIFramework;
using UnityEngine;

public class UIBlessExchangeLogic : UIBaseLogic<UIBlessExchangePanel> {

    public UIBlessExchangeLogic() : base() {
    }

    protected override void InitPanel() {
        panel.OnClose = (GameObject g) => { 
            Hide();
        };
        panel.OnOne = (GameObject g) => {
            UIBlessRequest.ExchangeFragment(panel.vo.itemId, 1);
        };
        panel.OnTwo = (GameObject g) => {
            UIBlessRequest.ExchangeFragment(panel.vo.itemId, panel.times);
        };
    }

}
