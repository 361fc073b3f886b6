/*
 * Wires the guild boss panel's input callbacks to guild requests and view messages, and ties the
 * panel's refresh methods to boss messages. Dragging rotates the model on show. Calling a boss
 * asks for confirmation only when guild honor covers its cost. Fighting sets the preset team
 * battle type before opening that view. The rank button only sends a request, and damage data
 * arrives later through Guild_Boss_GetDamage.
 */
using UnityEngine;


public class UIGuildBossLogic : UIBaseLogic<UIGuildBossPanel>
{
    protected override void InitPanel()
    {
        panel.ModelOnDrag = delegate(GameObject g, Vector2 v)
        {
            if (panel.ShowingModel != null)
            {
                panel.ShowingModel.Rotate(v);
            }
        };

        panel.OnCall = delegate(GameObject g)
        {
            // The check only gates the dialog. Honor equal to needHonor passes, so honor 100
            // against a cost of 100 opens the confirmation.
            if (UIGuildDataMgr.instance.guildData.honor >= panel.OnSelectBoss.needHonor)
            {
                UIDialog.ShowTwoBtn(Language.text("ui_guild_CallBossTips", panel.OnSelectBoss.needHonor), delegate
                {
                    UIGuildRequest.CallBoss(panel.OnSelectBoss.id);
                }, null);
            }
            else
            {
                UIDialog.Show("ui_guild_honorNotEnough");
            }
        };

        panel.OnFight = delegate(GameObject g)
        {
            // The battle type is set before Open_View is posted, so it is already in place when
            // the preset team view is asked to open.
            UIPresetTeamMgr.instance.battleType = battle.EBattleType.UnionBoss;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.PresetTeam);
        };

        panel.OnRank = delegate(GameObject g)
        {
            UIGuildRequest.GetDamageRank();
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_Boss_Refresh, panel.RefreshAll);
            MessageCenter.AddMessage(EMessage.Guild_Boss_HPRefresh, panel.RefreshHP);
            MessageCenter.AddMessage(EMessage.Guild_Boss_GetDamage, panel.rankView.UpdateView);
            MessageCenter.AddMessage(EMessage.Guild_Boss_OnClose, panel.OnClose);
        };
        // Mirrors AddObserver entry for entry. Each handler removed here is the same method group
        // that was added, and any new subscription needs a matching removal.
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_Boss_Refresh, panel.RefreshAll);
            MessageCenter.RemoveMessage(EMessage.Guild_Boss_HPRefresh, panel.RefreshHP);
            MessageCenter.RemoveMessage(EMessage.Guild_Boss_GetDamage, panel.rankView.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Guild_Boss_OnClose, panel.OnClose);
        };
    }
}
