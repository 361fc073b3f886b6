/*
 * Team logic for camp battles. The observer delegates register and unregister the panel's
 * assist-list handler for the same message, so they must be used as a pair. Card clicks add to or
 * remove from the shared team in UIPresetTeamMgr and refresh the bottom list.
 */
using UnityEngine;


//阵营战
public class UIPresetTeamCampLogic : UIBaseLogic<UIPresetTeamCampPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Friend_Assist_GetList, panel.OnGetAssistList);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Friend_Assist_GetList, panel.OnGetAssistList);
        };
        panel.OnCarditemClick = delegate(PartCardItem vo)
        {
            // Adding is refused only when the card is already in the battle list.
            if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId))
            {
                return;
            }
            PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };
        panel.OnBattleCardItemClick = delegate(PartCardItem vo)
        {
            // Removal is by card id, then the bottom list is redrawn from the manager.
            PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };
    }
}
