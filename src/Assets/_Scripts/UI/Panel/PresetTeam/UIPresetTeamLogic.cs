/*
 * Logic for the general preset-team panel. It wires the assist-list message pair, card selection
 * and removal, and the embattle button. One friend card is held apart in
 * UIPresetTeamMgr.FriendCard, and it counts toward the team limit alongside cardList. Each change
 * refreshes the bottom list.
 */
using UnityEngine;

/*
 * 阵型界面逻辑
 */
public class UIPresetTeamLogic : UIBaseLogic<UIPresetTeamPanel>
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
            // On the friend tab, a click sets the single friend slot, and only when that slot is
            // empty.
            if (panel.careerGroup.value == (int)EUICareerType.Friend)
            {
                if (PureSingleton<UIPresetTeamMgr>.instance.FriendCard != null)
                {
                    return;
                }
                PureSingleton<UIPresetTeamMgr>.instance.FriendCard = vo.cardVo;
            }
            else
            {
                if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId))
                {
                    return;
                }
                // Counts the friend card as a team member. For example, with a max of 5, four own
                // cards plus a friend gives 5 and the add is refused; without the friend it gives
                // 4 and the card is added.
                int a = PureSingleton<UIPresetTeamMgr>.instance.FriendCard == null ?
                            PureSingleton<UIPresetTeamMgr>.instance.cardList.Count :
                            PureSingleton<UIPresetTeamMgr>.instance.cardList.Count + 1;
                if (a >= PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum())
                {
                    return;
                }
                PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);    
            }
            
            panel.UpdateButtomList();
        };
        panel.OnBattleCardItemClick = delegate(PartCardItem vo)
        {
            // A card whose FriendId matches the held friend card clears the friend slot; any other
            // card is removed by card id.
            if (PureSingleton<UIPresetTeamMgr>.instance.FriendCard != null && vo.cardVo.FriendId == PureSingleton<UIPresetTeamMgr>.instance.FriendCard.FriendId)
            {
                PureSingleton<UIPresetTeamMgr>.instance.FriendCard = null;
            }
            else
            {
                PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
            }
            panel.UpdateButtomList();
        };
        panel.OnEmbattleBtn = delegate(GameObject go)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCEmbattle);
        };
    }
}
