/*
 * Team logic for escort battles. It keeps the same message registration pair as the other team
 * logics, but adds more checks before a card joins the team.
 */
using UnityEngine;


//护送战
public class UIPresetTeamEscortLogic : UIBaseLogic<UIPresetTeamEscortPanel>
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
            if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId))
            {
                return;
            }
            // Refuses the card once the team size reaches GetMaxNum. For example, with a max of 5
            // and 5 cards already in, nothing is added.
            if (PureSingleton<UIPresetTeamMgr>.instance.cardList.Count >= PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum())
            {
                return;
            }
            //护送战时如该卡已经派遣,则不能上阵
            if (vo.cardVo.isConvoy)
            {
                return;
            }
            PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };
        panel.OnBattleCardItemClick = delegate(PartCardItem vo)
        {
            PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
            panel.UpdateButtomList();
        };
    }
}
