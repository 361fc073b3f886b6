/*
 * Wires the team preset panel to UIPresetTeamMgr. Clicking a card adds it to the battle list
 * unless it is already there or the list already holds GetMaxNum cards. Clicking a battle card
 * removes it. Either change redraws the bottom list. While observing, assist list messages go to
 * the panel.
 */
using UnityEngine;
using UIFramework;

public class UITCopyPresetLogic : UIBaseLogic<UITCopyPresetPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Friend_Assist_GetList, panel.OnGetAssistList);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Friend_Assist_GetList, panel.OnGetAssistList);
        };
        panel.OnCarditemClick = vo =>
        {
            if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId)) return;
            if (PureSingleton<UIPresetTeamMgr>.instance.cardList.Count >= PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum()) return;
            PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };

        panel.OnBattleCardItemClick = vo =>
        {
            PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };

        panel.OnClose = g => Hide();
    }
}
