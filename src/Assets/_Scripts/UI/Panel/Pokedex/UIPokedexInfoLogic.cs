/*
 * Wires the pokedex detail panel's callbacks: the question button opens the card introduction for
 * the current card, and the arrows re-render the panel with the previous or next card.
 */
using UnityEngine;
/*
 * 图鉴详情界面逻辑
 */
public class UIPokedexInfoLogic : UIBaseLogic<UIPokedexInfoPanel>
{
    protected override void InitPanel()
    {
        panel.OnDetails = delegate(GameObject g) {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_Introduce, new UIFramework.PanelData(panel.curCfg));
        };
        panel.OnLeftSwitchCard = delegate(GameObject g) {
            // At the first card the data manager hands back the same card, so the view is
            // refreshed with it unchanged.
            panel.UpdateView(PureSingleton<UIPokedexDataMgr>.instance.GetCardLibliryLastIndex(panel.curCfg));
        };
        panel.OnRightSwitchCard = delegate(GameObject g) {
            panel.UpdateView(PureSingleton<UIPokedexDataMgr>.instance.GetCardLibliryNextIndex(panel.curCfg));
        };

    }
}
